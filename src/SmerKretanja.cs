/*
 * Four direction values, Desno, Levo, Gore and Dole, implicitly numbered 0 to 3.
 */
using UnityEngine;

public enum SmerKretanja {Desno,Levo,Gore,Dole}
