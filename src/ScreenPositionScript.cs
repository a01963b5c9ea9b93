using UnityEngine;
/// <summary>
/// Pins a HUD object to a screen edge or centre in pixels by converting a screen point back to
/// world space through the main camera. It runs for one frame, then disables itself.
/// </summary>
public class ScreenPositionScript : MonoBehaviour {
    /// <summary>
    /// When set, only y comes from the screen; x keeps the object's current world x.
    /// </summary>
    public bool onlyPositionY;

    public bool fromRight;
    public bool fromTop;
    public bool centerX;
    public bool centerY;
    /// <summary>
    /// Pixel offset from the chosen edge; it is ignored on an axis that is centred.
    /// </summary>
    public float xPixels;
    public float yPixels;
    public bool debug;

    /// <summary>
    /// z is kept through the screen-to-world conversion and written back at the end.
    /// </summary>
    private float zPosition;
    private GameObject guiCamera;
    private Vector2 goodResolution;
    private float x;
    private float y;

	void Awake () {
	    //nothing to see here
	}

	void Update () {
        guiCamera = Camera.main.gameObject;

        //get the position of z
        zPosition = transform.position.z;

        //if we don't want to just position y we position x as well
        if (!onlyPositionY) {
            //this is on the center on x axis
            if (centerX) {
                x = Screen.width/2f;
                //this is on the right of the screen
            } else if (fromRight) {
                //position y of the center, the width of the object and then the
                //width of the object + the xPixels
                Vector2 right = guiCamera.camera.WorldToScreenPoint(new Vector3(renderer.bounds.min.x,
                    transform.position.y, transform.position.z));
                Vector2 center = guiCamera.camera.WorldToScreenPoint(new Vector3(renderer.bounds.center.x,
                    renderer.bounds.center.y, transform.position.z));

                //get the distance between the right of the sprite and the center
                //to get the size of the object in pixels
                float objectWidth = right.x - center.x;

                // objectWidth is measured from the centre, so it is doubled. Example: width 800,
                // objectWidth 40, xPixels 10 gives x = 800 - 90 = 710.
                x = Screen.width - ((objectWidth*2) + xPixels);

                //output for debugging
                if (debug) {
                    Debug.Log("center:" + center);
                    Debug.Log("objectRight:" + right);
                    Debug.Log ("objectWidth:" + objectWidth);
                }
            //this is on the left of the screen
            } else {
                x = xPixels;
            }
        }

        if (centerY) {
            y = Screen.height/2f;
        //this is positioned from the top of the screen
        } else if (fromTop) {
            //position y of the center, the height of the object and then the
            //height of the object + the yPixels
            Vector2 top = guiCamera.camera.WorldToScreenPoint(new Vector3(transform.position.x,
                renderer.bounds.min.y, transform.position.z));
            Vector2 center = guiCamera.camera.WorldToScreenPoint(new Vector3(renderer.bounds.center.x,
                renderer.bounds.center.y, transform.position.z));
            
            //get the distance between the top of the sprite and the center
            //to get the size of the object in pixels
            float objectHeight = top.y - center.y;

            // Counted down from the top. Example: height 600, yPixels 50 gives y = 550.
            y = Screen.height - (yPixels);


            //output for debugging
            if (debug) {
                Debug.Log("ypixels:" + yPixels);
                Debug.Log("sheight:" + Screen.height);
                Debug.Log ("y:" + y);
            }
        //this is from the bottom
        } else {
            Vector2 bottom = guiCamera.camera.WorldToScreenPoint(new Vector3(transform.position.x,
                renderer.bounds.min.y, transform.position.z));
            Vector2 center = guiCamera.camera.WorldToScreenPoint(new Vector3(renderer.bounds.center.x,
                renderer.bounds.center.y, transform.position.z));

            //get the distance between the bottom of the sprite and the center
            //to get the size of the object in pixels
            float objectHeight = center.y - bottom.y;

            // y is yPixels plus the measured centre-to-bottom distance in pixels.
            y = yPixels + objectHeight;
        }

        //updating
        if (onlyPositionY) {
            //keep the same value on x in case fromX was set
            x = transform.position.x;

            //update position
            transform.position = guiCamera.camera.ScreenToWorldPoint(new Vector3(x, y, zPosition));

            //keep the same position in case from right changed
            transform.position = new Vector3(x, transform.position.y,transform.position.z);
        } else {
            //update position
            transform.position = guiCamera.camera.ScreenToWorldPoint(new Vector3(x, y, zPosition));
        }

        //keep the same position in case from top changed
        transform.position = new Vector3(transform.position.x, transform.position.y,zPosition);

        //we don't need it anymore
        enabled = false;
    }
}
