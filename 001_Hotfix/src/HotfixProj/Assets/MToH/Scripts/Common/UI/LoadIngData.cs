/*
 * Plain holder pairing a delay and a message with a callback.
 */
using System;
using UnityEngine;
public class LoadIngData
{
    public float delay;
    public string message;
    public Action _callback;
}
