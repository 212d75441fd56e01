/*
 * Plain value type holding an integer x,y pair, copied on assignment.
 */
using UnityEngine;

public struct poljeMatrice{
  public  int x;
  public  int y;
}
