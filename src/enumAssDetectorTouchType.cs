/*
 * Names four touch values: finger, then AnswerTrue, AnswerUncertine and AnswerFalse.
 */
using UnityEngine;

public enum enumAssDetectorTouchType
{
	finger,
	AnswerTrue,
	AnswerUncertine,
	AnswerFalse,
}
