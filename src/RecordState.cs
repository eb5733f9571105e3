/*
 * Recorder states: waiting, recording, or playing a recording back.
 */
using UnityEngine;

public enum RecordState
{
	Waiting ,
	Recording ,
	PlayRecord
}
