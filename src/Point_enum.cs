/*
 * Four corner labels with fixed values 0 to 3, bottom corners first.
 */
using UnityEngine;

public enum Point_enum {
	left_bot = 0,
	right_bot = 1,
	left_top = 2,
	right_top = 3
}
