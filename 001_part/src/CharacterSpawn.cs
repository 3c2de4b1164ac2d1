/*
 * Character select: LeftSel and RightSel toggle between girl and boy, and Update shows the
 * matching sprite. Spawn creates the chosen prefab, reports the choice to DataKeeper and removes
 * this selector, which otherwise survives scene loads.
 */
using UnityEngine;

[System.Serializable]
public class CharacterSpawn : MonoBehaviour
{
	public GameObject g_prefab;
	public GameObject b_prefab;
	public GameObject guySprite;
	public GameObject girlSprite;
	public bool boy;
	public bool girl;

	public GameObject Data;
	
	public CharacterSpawn ()
	{
		girl = true;
	}
	
	public virtual void Awake ()
	{
		DontDestroyOnLoad(transform.gameObject);
	}
	
	public virtual void Start ()
	{
	    girl = true;
	}
	
	public virtual void LoadLev ()
	{
		Application.LoadLevel(1);
	}
	
	/// <summary>
	/// If neither flag is set, nothing spawns, but the selector is still destroyed.
	/// </summary>
	public virtual void Spawn ()
	{
		Data = GameObject.Find("DataKeeper");
		if(girl == true){
			Instantiate(g_prefab,transform.position,transform.rotation);
			Data.SendMessage("charSelect","girl",SendMessageOptions.DontRequireReceiver);
			girl = false;
		}else if(boy == true){
			Instantiate(b_prefab,transform.position,transform.rotation);
			Data.SendMessage("charSelect","boy",SendMessageOptions.DontRequireReceiver);
			boy = false;
		}
			
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Both selectors just swap the two flags, so with two characters left and right behave the
	/// same.
	/// </summary>
	public virtual void LeftSel ()
	{
		if(girl == true){
			girl = false;
			boy = true;
		}else if(boy == true){
			boy = false;
			girl = true;
		}
		audio.Play();
	}
	
	public virtual void RightSel ()
	{
		if(girl == true){
			girl = false;
			boy = true;
		}else if(boy == true){
			boy = false;
			girl = true;
		}
		audio.Play();
	}
	
	public virtual void Update ()
	{
		if(girl == true){
			guySprite.renderer.active = false;
			girlSprite.renderer.active = true;
		}else if(boy == true){
			girlSprite.renderer.active = false;
			guySprite.renderer.active = true;
		}
	}
}
