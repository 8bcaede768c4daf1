/*
 * Logic-free nested property bags: a state object with code, message and token holds role and
 * server arrays, and each server holds lines with ip and port.
 */
using UnityEngine;

public class SignInLine
{
    public string name{get;set;}
	public string ip{get;set;}
    public int id{get;set;}
    public int port{get;set;}
    public int type{get;set;}
    public int mobi{get;set;}
}

public class SignInServer
{
    public string name{get;set;}
    public int id{get;set;}
    public SignInLine[] list { get; set; }
    public int gate_port { get; set; }
}

public class SignInState
{
     public int state{get;set;}
     public string msg{get;set;}
     public int token{get;set;}
    public SignInRole[] role{get;set;}
    public SignInServer[] server { get; set; }
}
