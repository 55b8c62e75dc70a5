/*
 * Pairs On and Off values for touch, sound and movement clicks.
 */
using UnityEngine;

public enum enumFartMachineClickType {
	TouchOn, TouchOff, SoundOn, SoundOff, MovementOn, MovementOff
}
