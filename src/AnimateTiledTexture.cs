/*
 * Animates a material's main texture offset across a grid of columns by rows tiles, one step per
 * 1/framesPerSecond seconds, in a coroutine. The whole-grid loop starts from Start when
 * playAllFrames is set, or from Play, and destroys the object after one pass if playOnce is set. A
 * second coroutine cycles a caller-chosen row range while play stays true.
 */
using UnityEngine; 
using System.Collections;
 
//Animates a tiled texture 

//X and Y begin at 0
 
class AnimateTiledTexture : MonoBehaviour { 
    public int columns = 2; 
    public int rows = 2;
	public float xIndex;
	public float yIndex;
	public bool playAllFrames = true;
    public float framesPerSecond = 10f; 
    public bool playOnce;
    public bool play;
    public bool useSharedMat = true;
    public bool debug;

    int index = 0;
 
    void Start() {
		if(playAllFrames)
			StartCoroutine(updateTiling());
    }

    public void Play()
    {
        StartCoroutine(updateTiling());
    }

    IEnumerator updateTiling() {
		while(true){
        //move to next index 
        index++; 
   
        // The index wraps to 0 after the last tile. In the offset below, the x value is the
        // fractional part of index/columns, so columns = 2, rows = 2 and index = 3 give (0.5,
        // 0.5).
        if (index >= rows * columns) 
        { 
            index = 0; 
            if (playOnce)
         {
                Destroy(gameObject);
            }
        }
           
        // build offset 
        Vector2 offset = new Vector2((float)index / columns - index / columns, (float)(index / columns) / rows); 
           
        //set texture offset
		
		if(useSharedMat)
			renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset); 
		else
			renderer.material.SetTextureOffset ("_MainTex", offset); 
			
		yield return new WaitForSeconds(1f / framesPerSecond); 
		}
    }

    public void StartSectionOfFrames(Vector2 beginIndex, Vector2 endIndex)
    {
        StartCoroutine(playSectionOfFrames(beginIndex, endIndex));
    }

    public IEnumerator playSectionOfFrames(Vector2 beginIndex, Vector2 endIndex)
    {
        xIndex = beginIndex.x;
        yIndex = beginIndex.y;
        log("" + play);
        log("" + framesPerSecond);

        while (play)
        {
            log("playing");
            log("" + beginIndex);
            log("" + endIndex);
            xIndex++;
            if (xIndex >= columns)
            {
                xIndex = 0;
                yIndex++;
            }

            // Past row endIndex.y, playback restarts at beginIndex. Clearing play ends the loop
            // after the current wait.
            if (yIndex > endIndex.y)
            {
                yIndex = beginIndex.y;
                xIndex = beginIndex.x;
            }
            Vector2 offset = new Vector2(xIndex / columns, yIndex / rows);

            renderer.material.SetTextureOffset("_MainTex", offset);
            yield return new WaitForSeconds(1f / framesPerSecond);

        }
    }

    private void log(string l)
    {
        if (debug)
            Debug.Log(l);
    }
   
  }
