/*
 * Brush mode with explicit int values: PAINT is 0 and DECAL is 1.
 */
using UnityEngine;

public enum Painter_BrushMode : int {  PAINT = 0, DECAL = 1  }
