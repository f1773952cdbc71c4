/*
 * Two audio states, where turnOff comes first and so equals zero.
 */
using UnityEngine;

public enum AudioState {turnOff,turnOn}
