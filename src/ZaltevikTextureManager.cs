using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class ZaltevikTextureManager
{

	private static Dictionary<string,Texture2D> textureDictionnary = new Dictionary<string, Texture2D>();
	

	/// <summary>
	/// Gets the texture.
	/// </summary>
	/// <returns>The texture.</returns>
	/// <param name="_textureName">The texture name.</param>
	public static Texture2D GetTexture(string _textureName)
	{
		if (_textureName == null) return null;
		if(!textureDictionnary.ContainsKey(_textureName)) textureDictionnary.Add(_textureName, loadTexture(_textureName)); 
		return textureDictionnary[_textureName];
	}
	
	
	
	/// <summary>
	/// Deletes the dictionnary entries.
	/// </summary>
	public static void DeleteDictionnaryEntries()
	{
		textureDictionnary.Clear();
	}
	
	
	/// <summary>
	/// Loads the texture
	/// </summary>
	/// <returns>The texture.</returns>
	/// <param name="path">Path.</param>
	private static Texture2D loadTexture(String path)
	{
		if (path == null) return null;
		Texture2D result = (Texture2D)Resources.Load(path, typeof(Texture2D));
		if (!result)
		{
			ZaltevikUtil.showLog("Texture at path '" + path + "' doesn't exist...", 1);
			result = (Texture2D)Resources.Load("icon_prilaro", typeof(Texture2D));
		}
		return result;
	}
}
