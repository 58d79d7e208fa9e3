/*
 * Ways a round can end: success, failure, time running out, or a crash.
 */
using UnityEngine;

public enum GameOverState
{
    success,
    fail,
    timeUp,
    crashed
}
