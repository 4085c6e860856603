/*
 * Declares one enum of six environment effect kinds; SpeedAdd, listed first, is its zero default.
 */
using UnityEngine;

public enum EnvironmentEffectType { SpeedAdd, SpeedMultiply, PauseAdd, PauseMultiply, Stop, Launch }
