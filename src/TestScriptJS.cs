/*
 * Defines a Unity component whose only method, Main, has an empty body.
 */
using System;
using UnityEngine;

[Serializable()]
public class TestScriptJS : MonoBehaviour
{
	public  void  Main (){
	}
}
