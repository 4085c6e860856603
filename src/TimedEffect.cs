/*
 * Declares a public direction enum and two internal enums, visible only inside this assembly.
 */
using UnityEngine;

public enum VelocityDirection { Default, Up, Down }
internal enum VelocityType { SpeedAdd, SpeedMultiply }
internal enum PauseType { PauseAdd, PauseMultiply }
