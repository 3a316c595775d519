/*
 * Integer role id; only bowman, value 1, exists.
 */
using UnityEngine;

public class Role_Type
{
	public const int bowman = 1;
}
