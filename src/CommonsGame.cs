/*
 * Shared game types: wheel choices, a car state snapshot, grid ordering and a string serialization
 * contract.
 */
using UnityEngine;

public enum JWheelType
{
	Front = 1,
	Back = 2,
	/// <summary>
	/// 3 equals Front | Back (1 | 2).
	/// </summary>
	All = 3
}

public struct JCarPoint
{
	public Vector3 pos;
	public Quaternion rot;
	public Vector3 vel;
	public float accel;
	public float steer;
	public int gear;
}


public enum GridType
{
	//Grid Type
	RowBased = 0,
	ColumnBased = 1,
}

public interface IJSONFieldValue
{
	string Serialize ();
}
