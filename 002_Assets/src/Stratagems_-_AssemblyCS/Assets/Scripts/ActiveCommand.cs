using System;
using System.Collections;
using UnityEngine;

//Una orden del editor del libro que corre como corrutina: Locked mientras corre, Successful si termino sin error.
public class ActiveCommand
{
	public bool Locked = true;
	public bool Successful = false;
	private IEnumerator routine;

	public ActiveCommand(IEnumerator routine)
	{
		this.routine = routine;
	}

	public IEnumerator Run()
	{
		bool more = true;
		while (more)
		{
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				Locked = false;
				yield break;
			}
			if (more) yield return routine.Current;
		}
		Successful = true;
		Locked = false;
	}
}
