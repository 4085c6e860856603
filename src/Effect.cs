/*
 * Declares enums for effect and reward kinds; None comes first, so it is each enum's zero default.
 */
using UnityEngine;

public enum EffectType { None, Bounce, Gliding, Gravity, LaunchPower, Boost }

public enum RewardType { None, Gems, XP }
