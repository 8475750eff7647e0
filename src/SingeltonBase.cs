using UnityEngine;

/// <summary>
/// The same singleton as SingletonForScripts, under the name SoundManager's callers use.
/// </summary>
public class SingeltonBase<T> : SingletonForScripts<T> where T : Component
{
}
