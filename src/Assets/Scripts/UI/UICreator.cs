/*
 * Loads a prefab by name from Resources, instantiates it under the given transform, and keeps that
 * instance so desdroyUI can destroy it and release unused assets.
 */
using UnityEngine;
using System;

public class UICreator
{
	private GameObject ojUI = null;
	public UICreator()
	{
	}
	
	/// <summary>
	/// Always reads true, and assignments are ignored.
	/// </summary>
	public bool willDestroy{
		get{
			return true;
		}
		set{
		
		}
	}
	
	public GameObject createUI(Transform transform, string UIPrefabName){
		UnityEngine.Object prefab =  Resources.Load(UIPrefabName);
		if(prefab == null){
			Debug.LogWarning("forget make a "+UIPrefabName+" prefab in Resources folder");
		}
		ojUI = UnityEngine.Object.Instantiate(prefab) as GameObject;
		if(null != ojUI){
			ojUI.transform.parent = transform;
			
		}else{		
			Debug.LogWarning("create "+transform.name+" UI failed");
		}
		
		return ojUI;
	}
	
	public void desdroyUI(){
		UnityEngine.Object.Destroy(this.ojUI);
		ojUI = null;
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}
}
