/*
 * At Start, moves this object under setTransform when one is assigned; otherwise the parent is
 * left unchanged.
 */
using UnityEngine;

public class UnitGroup : MonoBehaviour
{
	[SerializeField]
	private Transform setTransform;
	
	TweenPosition tweenPosition;
	
	void Start(){
		tweenPosition = GetComponent<TweenPosition>();
		
		if(setTransform){
			transform.parent = setTransform;
		}
	}
}
