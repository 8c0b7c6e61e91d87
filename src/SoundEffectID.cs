/*
 * Names each sound effect; the Data scene makes one SoundEffectData per value, with a clip of the
 * same name.
 */
using UnityEngine;

public enum SoundEffectID
{
	WreckingBallSmash,
	WreckingBallDestroy,
	Yay,
	CoinPickup,
	BuildRotate,
	BuildAssemble,
	LSMotorLoop,
	LSTurnLeft,
	LSTurnRight,
	ObstacleHit,
	ShakeCriminal
}
