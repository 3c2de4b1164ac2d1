/*
 * Each frame, picks one cell of a sprite-sheet grid from elapsed time and sets the material's main
 * texture offset and scale so only that cell shows. The direction methods set rowNumber, which
 * shifts the rows used, and set the direction flags. The two flips also mirror the object by the
 * sign of the x scale read in Start.
 */
using UnityEngine;

public class AnimatedTextureExtendedUV : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
           X = transform.localScale.x;
    }

    // Update is called once per frame
    void Update()
    {
		SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
    }

	void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
	{
		// Calculate index
		int index = (int)(Time.time * fps);
		
		// Repeat when exhausting all cells
		index = index % totalCells;
		
		// Size of every cell
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f /  rowCount;
		Vector2 size = new Vector2(sizeX,sizeY);
		
		// split into horizontal and vertical index
		int uIndex = index % colCount;	
		int vIndex = index / colCount;
		
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.

		float xvalue = (uIndex+colNumber) * size.x; 
		// Texture v starts at the bottom, so rows are counted down from the top: with four rows,
		// rowNumber 1 and vIndex 0 give 1 - 0.25 - 0.25 = 0.5.
		float yvalue = 1.0f - size.y - (vIndex+rowNumber) * size.y;
		
		Vector2 offset = new Vector2(xvalue,yvalue);
		
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale ("_MainTex", size);                                                                         
	}

    void FlipRight()
    {
        // FlipRight uses -X and FlipLeft uses X, so the pair mirrors the sprite whatever the
        // current sign of the scale.
        transform.localScale = new Vector3(-X, transform.localScale.y, transform.localScale.z);
        rowNumber = 1;
        right = true;
        up = false;
        down = false;
        left = false;
    }

    void FlipLeft()
    {
        transform.localScale = new Vector3(X, transform.localScale.y, transform.localScale.z);
        rowNumber = 1;
        left = true;
        right = false;
        up = false;
        down = false;

    }

    void upShoot()
    {
        up = true;
        down = false;
        right = false;
        left = false;
        rowNumber = 3;
    }

    void downShoot()
    {
        down = true;
        up = false;
        right = false;
        left = false;
        rowNumber = 2;
    }
    void Idle()
    {
        // A row set by upShoot or downShoot stays until a flip clears up and down.
        if (!up && !down)
        {
            rowNumber = 0;

        }
     
    }

    void Shoot()
    {

    }



    private Vector2 offset;
    private float X;
	public int colNumber;
	public int rowNumber;
	public int colCount = 4;
	public int rowCount = 4;
    public bool right;
    public bool left;
    public bool up;
    public bool down;
    public bool idle;

	public int totalCells = 4;
	public int fps = 10;


}
