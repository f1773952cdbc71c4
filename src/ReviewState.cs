/*
 * Two review states, where Off comes first and so is the default.
 */
using UnityEngine;

public enum ReviewState {Off,On}
