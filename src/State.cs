/*
 * Base state component that stores an owner of type T and offers empty enter, update and exit
 * hooks for subclasses to override.
 */
using UnityEngine;

public class State<T> : MonoBehaviour {
	T mOwner;
	public T Owner{
		set{mOwner = value;}
		get{return mOwner;}
	}
	
	public virtual void OnEnter(){}
	public virtual void OnUpdate(){}
	public virtual void OnExit(){}
}
