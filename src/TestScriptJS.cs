using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable()]
public class TestScriptJS : MonoBehaviour
{
	public  void  Main (){
	}
	
	public TestScriptJS () {}
}
