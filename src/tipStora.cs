/*
 * Store kinds with explicit values: gPlay is 0, appStore is 1 and windowsStore is 2.
 */
using UnityEngine;
public enum tipStora {gPlay = 0,appStore = 1, windowsStore = 2}
