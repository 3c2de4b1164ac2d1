/*
 * Animates a sprite sheet on this object's material by picking a cell from elapsed time and the
 * frame rate. When flagged, it reacts to triggers or destroys itself. The enemy and mom scripts
 * drive it by changing rowNumber and fps at runtime, which selects a different strip of the sheet.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AnimatedEnemyTexture : MonoBehaviour
{
	public int colCount;
	public int rowCount;

	public int rowNumber;
	public int colNumber;
	public int totalCells;
	public int fps;
	public Vector2 offset;

	public bool isMom;
	public bool isExplo;

	public AnimatedEnemyTexture()
	{
		colCount = 4;
		rowCount = 4;
		totalCells = 4;
		fps = 10;
	}
	
	public virtual IEnumerator Start ()
	{
		if(isExplo){
			yield return new WaitForSeconds(0.5f);
			Destroy(gameObject);
		}
	}

	public virtual void Update ()
	{
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
	}
	
	public virtual void SetSpriteAnimation ( int colCount , int rowCount , int rowNumber , int colNumber , int totalCells , int fps  )
	{
		// Frames advance from global time, so fps 0 stays on cell 0. For example, fps 10 at 2.35 s
		// gives index 23, and with totalCells 4 that wraps to 3.
		int index = (int)(Time.time * fps);
		index = index % totalCells;
		
		var size  = new Vector2(1.0f / colCount, 1.0f / rowCount);
		var column  = index % colCount;
		var row  = index / colCount;
		
		offset = new Vector2((column + colNumber) * size.x,1.0f - size.y - (row + rowNumber) * size.y);
		
		renderer.material.SetTextureOffset ("_MainTex", offset );
		renderer.material.SetTextureScale  ("_MainTex", size);
	}
	
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if(other.tag == "Enemy" && isMom == true ){
			GameObject.FindGameObjectWithTag("Mom").SendMessage("zCount", SendMessageOptions.DontRequireReceiver);
		}
		
		if(other.tag == "Player" && isMom == true){
			GameObject.FindGameObjectWithTag("Mom").SendMessage("unFreeze", SendMessageOptions.DontRequireReceiver);
		}
	}
}
