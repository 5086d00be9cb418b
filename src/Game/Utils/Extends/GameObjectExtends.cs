using UnityEngine;
using System;

namespace Game.Utils.Extends
{
	//组件扩展
	public static class ComponentExtends
	{
		/// <summary>
		/// The setter receives null when the component is absent.
		/// </summary>
		public static void SetComponent<T>(this Component obj,System.Action<T> setter ) where T:Component
		{
			setter( obj.GetComponent<T>());
		}
	}

	//GameObject扩展
	public static class GameObjectExtends
	{
		public static void SetComponent<T>(this GameObject obj,System.Action<T> setter ) where T:Component
		{
			setter( obj.GetComponent<T>());
		}

		public static void GetComponent<T>(this GameObject obj,System.Action<T> setter ) where T:Component
		{
			setter( obj.GetComponent<T>());
		}

		public static void AddComponent<T>(this GameObject obj,System.Action<T> setter ) where T:Component
		{
			setter( obj.AddComponent<T>());
		}
		//获取组件，如果没有则添加
		public static void AddComponentOnce<T>(this GameObject obj,System.Action<T> setter ) where T:Component
		{
			// The setter always gets a component, either the existing one or a newly added one.
			T component=obj.GetComponent<T>();
			if(component!=null)
			{
				setter(component);
			}
			else
			{
				AddComponent<T>(obj,setter);
			}
		}
		public static T AddComponentOnce<T>(this GameObject obj) where T:Component
		{
			T component=obj.GetComponent<T>();

			if(component==null)
			{
				component=obj.AddComponent<T>();
			}
			return component;

		}
		//删除游戏对象上的指定组件
		public static void DelComponent<T>(this GameObject obj) where T:Component
		{
			// Destroy takes effect at the end of the frame, so GetComponent<T> still finds the
			// component until then.
			UnityEngine.MonoBehaviour.Destroy(obj.GetComponent<T>());
		}

		//Map游戏对象上的指定组件
		public static void MapComponent<T>(this GameObject obj,System.Action<T> action) where T:Component
		{
			// This includes components on obj itself. Inactive children are skipped.
			T[] components=obj.GetComponentsInChildren<T>();
			foreach(var e in components)
			{
				action( e);
			} 
		}
	}
}
