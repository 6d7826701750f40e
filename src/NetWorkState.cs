/*
 * Enum of three network states: UnReachable, Wifi and DataNetwork.
 */
using UnityEngine;

public enum NetWorkState {UnReachable, Wifi, DataNetwork }
