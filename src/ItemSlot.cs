/*
 * Declares one enum of four item slots; Head is the zero default.
 */
using UnityEngine;

public enum ItemSlot { Head, Body, Hands, Feet }
