/*
 * Applies the skin and dirt textures stored in PlayerData to this object's renderer, and reapplies
 * them whenever a new skin id is set.
 */
using UnityEngine;

[System.Serializable]
public class HorseCustomiser : MonoBehaviour
{
	private PlayerData playerData;

	private Renderer rend;

	public Material skinMaterial;

	public virtual void Start()
	{
		findComponents();
		refresh();
	}

	public virtual void findComponents()
	{
		playerData = (PlayerData) GameObject.Find("PlayerData").GetComponent(typeof(PlayerData));
		rend = GetComponent<Renderer>();
	}

	public virtual void setSkinTexture(int id)
	{
		playerData.setNewSkinId(id);
		refresh();
	}

	public virtual void refresh()
	{
		Texture _newTexture = playerData.getSkinTexture();
		Texture _newDirtTexture = playerData.getDirtTexture();
		rend.material.mainTexture = _newTexture;
		// The dirt texture goes to the shader's _OverlayTex slot on the renderer's own material
		// instance.
		rend.material.SetTexture("_OverlayTex", _newDirtTexture);
	}
}
