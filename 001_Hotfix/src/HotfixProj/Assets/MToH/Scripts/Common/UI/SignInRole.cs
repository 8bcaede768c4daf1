/*
 * Settable property bag for one role entry, held in SignInState, with login strings, profile
 * numbers and time values.
 */
using UnityEngine;
public class SignInRole
{
    public string cdkey{get;set;}
    public string pass{get;set;}
    public string name{get;set;}
    public int face{get;set;}
    public int  lv{get;set;}
    public int job{get;set;}
    public int  online{get;set;}
    public int  regtime{get;set;}
    public int  deleteTime{get;set;}
    public int head_id{get;set;}
}
