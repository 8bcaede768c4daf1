/*
 * Runs coroutines on this singleton under string keys, with at most one tracked coroutine per key.
 * Starting a key that is already in use stops and removes its old coroutine before the new one is
 * started and stored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CountDownManager : MonoSingleton<CountDownManager>
{
	private void Start()
	{
    }

    public Dictionary<string, Coroutine> CountDownCoroutineDic = new Dictionary<string, Coroutine>();
    public void StartCoroutineDic(IEnumerator c ,string key)
    {
        if (!CountDownCoroutineDic.ContainsKey(key))
        {
            CountDownCoroutineDic.Add(key, base.StartCoroutine(c));
        }
        else
        {
            // StopCoroutineDic removes the key here, so the check below is always true and the new
            // coroutine takes the freed slot.
            StopCoroutineDic(key);
            if (!CountDownCoroutineDic.ContainsKey(key))
            {
                CountDownCoroutineDic.Add(key, base.StartCoroutine(c));
            }
        }
    }

    public void StopCoroutineDic(string key)
    {
        if (CountDownCoroutineDic.ContainsKey(key))
        {
            base.StopCoroutine(CountDownCoroutineDic[key]);
            CountDownCoroutineDic.Remove(key);
        }
    }

    private void OnDestroy()
    {
        // Stops every tracked coroutine when the singleton is destroyed.
        foreach (var item in CountDownCoroutineDic.Values)
        {
            base.StopCoroutine(item);
        }
    }
}
