/*
 * Controls the player's eagle. The first jump or click launches it with a fixed force and removes
 * the info object. Later presses reset its velocity and apply flightVector while flight energy
 * remains, and each costs 0.5 of a bar clamped to 0..3. birdC refills that bar through updateBar
 * and raises the kill count through updateKillCount. Each frame a flap plays from a 3x3 sprite
 * sheet, the HUD and a height arrow are moved, and the camera follows on x. Triggers chain new
 * level tiles and spawn planes, and hitting a vehicle ends the game.
 */
using UnityEngine;

public class eagleC : MonoBehaviour {

    /// <summary>
    /// Only index 0 is used, as the tile prefab.
    /// </summary>
    public GameObject[] levelTiles = new GameObject[1];
    public int kills;
    public GameObject lastTileEnd;
    public GameObject eagle_arrow;
    public GameObject arrow;
    public Transform screen_top;
    public GameObject info;
    private int currY = 1;
    private int currX = 1;
    /// <summary>
    /// Texture offsets and counters step in thirds across the 3x3 flap sprite sheet.
    /// </summary>
    private float offsetY = 0.333333333333f;
    private GameObject lastTileBegin;
    private GameObject goCamera;
    public Vector3 flightVector;
    private GameObject goBar;
    private GameObject goKillCount;
    private GameObject goLblPlay;
    private GameObject sndEagle;
    private GameObject brick;
    private bool launched;
    private float flight;
    private int x;
    private float aniStartTime;
    private GlobalC ptrGlobal;
    private GameObject globalC;
    private Vector2 SpriteSheetOffset;
    private Vector3 currForce;
    private float offsetX;
    private bool flapping;
    private GameObject countBlood;
    private GameObject countSplat;
    private GameObject objGOScript;
    private GameOverScript ptrGameOverScript;

    private bool barPosSet;
    private float goBarX;
    private float goKillCountX;

    private float eagle_arrow_y;



    // Use this for initialization
    void Start () {

        //FindWithTag
        goCamera = GameObject.FindWithTag("MainCamera");
        sndEagle = GameObject.FindWithTag("sndEagle");
        goBar = GameObject.FindWithTag("bar");
        goKillCount = GameObject.FindWithTag("killCount");
        goLblPlay = GameObject.FindWithTag("lblPlay");
        launched = false;
        // Flight starts at 3, the maximum that updateBar allows.
        flight = 3f;
        kills = 0;
        ptrGlobal = (GlobalC) GameObject.FindGameObjectWithTag("globalC").GetComponent(typeof(GlobalC));
        brick = GameObject.FindGameObjectWithTag("brick");
        countBlood = GameObject.FindGameObjectWithTag("countBlood");
        countSplat = GameObject.FindGameObjectWithTag("countSplat");
        objGOScript    = GameObject.FindWithTag("gameOverScript");
        ptrGameOverScript = (GameOverScript) objGOScript.GetComponent(typeof(GameOverScript));


        // The camera keeps its starting y and z, and UpdateCamera rewrites only x.
        camera_vec.y = Camera.main.transform.position.y;
        camera_vec.z = Camera.main.transform.position.z;
        
        
        // The bar keeps its original x and y scale, and its z scale shows the remaining flight.
        bar_vec.x = goBar.transform.localScale.x;
        bar_vec.y = goBar.transform.localScale.y;
        bar_vec.z = flight;
        

        UpdateCamera();

    }
    private Vector3 camera_vec;
    private Vector3 bar_vec;
    private Vector3 alert_vec;

    // Update is called once per frame
    void Update () {
        if(x == 0) {
            x++;
        }

        if (Input.GetButtonDown("Jump") || Input.GetMouseButtonDown(0)) {
            if(!launched) {
                // The launch pushes toward negative x, the same direction in which new tiles are
                // placed.
                rigidbody.AddForce(new Vector3(-20, 40, 0));
                sndEagle.audio.Play();
                launched = true;

                flapping = true;
                aniStartTime = Time.time;
                currY = 1;
                currX = 3;
                offsetX = 0.6666667f;
                offsetY = 1f;
                aniStartTime = 0;

                Destroy(info);

                barPosSet = true;

            } else if(flight > 0) {
                // Zeroing velocity first makes every flap give the same lift however fast the
                // eagle is falling.
                rigidbody.velocity = new Vector3(0, 0, 0);
                flapping = true;
                aniStartTime = Time.time;
                currY = 1;
                currX = 3;
                offsetX = 0.6666667f;
                offsetY = 1f;
                aniStartTime = 0;
                

                rigidbody.AddForce(flightVector);
                // A full bar lasts six flaps without refills. A flap is still allowed at 0.3, and
                // the bar then clamps to 0.
                updateBar(-0.5f);
            }
        } else {
           
        }
        playFlap();
        

        // Until launch, the HUD offsets from the eagle are measured every frame. After launch they
        // are frozen, so the bar and kill count move along x with the eagle.
        if(!barPosSet) {
            goBarX = goBar.transform.position.x - transform.position.x;
            goKillCountX = goKillCount.transform.position.x - transform.position.x;
        }

        goBar.transform.position = new Vector3(transform.position.x + goBarX, goBar.transform.position.y, goBar.transform.position.z);
        goKillCount.transform.position = new Vector3(transform.position.x + goKillCountX, goKillCount.transform.position.y, goKillCount.transform.position.z);


        // The arrow is mirrored about the screen top, less 10. Example: top 100 and eagle 105 give
        // eagle_arrow_y 15 and arrow y 85.
        eagle_arrow_y = (transform.position.y - screen_top.transform.position.y) +10;
        eagle_arrow.transform.position = new Vector3( eagle_arrow.transform.position.x, screen_top.transform.position.y - eagle_arrow_y, eagle_arrow.transform.position.z );
	}

    void LateUpdate() {
        // This runs in LateUpdate so the camera follows the position after this frame's movement.
        UpdateCamera();
        
    }

    void OnCollisionEnter(Collision other) {
        // Vehicles are matched by a substring of their name, not by tag.
        if(other.gameObject.name.Contains("car") || other.gameObject.name.Contains("plane") || other.gameObject.name.Contains("truck")) {
            Instantiate(ptrGlobal.eagleDeath, other.transform.position, ptrGlobal.eagleDeath.transform.rotation);
            Destroy(gameObject);
            ptrGameOverScript.enabled = true;
            ptrGameOverScript.birdsKilled = kills;
        }
    }

    private void UpdateCamera() {
        camera_vec.x = transform.position.x-10;

        Camera.main.transform.position = camera_vec;
    }

    public void updateBar(float h) {
        flight+=h;
        // Example: 2.5 + 2 = 4.5, which is clamped to 3.
        if(flight > 3) {
            flight = 3;
        }
        if(flight < 0) {
            flight = 0;
        }

        bar_vec.z = flight;
        goBar.transform.localScale = bar_vec;
    }

    public void updateKillCount(int k) {
        kills += k;

        goKillCount.GetComponent<TextMesh>().text = "" + kills;
    }

    private void OnTriggerEnter(Collider other) {
        
        if(other.gameObject.name == "nextTileTrigger") {
            // The new tile goes 1250 units toward negative x from the last tile's end. The tile
            // prefab needs children named "tileEnd", "tileBegin" and "top", so the next trigger
            // chains from this tile.
            GameObject nextTile = (GameObject) Instantiate(levelTiles[0], new Vector3(lastTileEnd.transform.position.x-1250, lastTileEnd.transform.position.y, 0), levelTiles[0].transform.rotation);
            lastTileEnd = nextTile.transform.FindChild("tileEnd").gameObject;
            lastTileBegin = nextTile.transform.FindChild("tileBegin").gameObject;
            ptrGlobal.SpawnBirds(lastTileBegin.transform.position.x, lastTileEnd.transform.position.x);

            screen_top = nextTile.transform.Find("top");
        } else {
            
            if(other.gameObject.tag == "plane_trigger") {
                // The alert sits at 98% of the pixel width at a random height, 6 units in front of
                // the camera. The plane shares the alert's world y and spawns 1000 units beyond
                // the trigger.
                alert_vec = Camera.main.ScreenToWorldPoint(new Vector3(Camera.main.pixelWidth-Camera.main.pixelWidth*0.02f, Random.value*Camera.main.pixelHeight, 6));
                GameObject goplane = (GameObject)Instantiate(ptrGlobal.plane, new Vector3( other.transform.position.x - 1000 ,  alert_vec.y , transform.position.z), ptrGlobal.plane.transform.rotation);
                GameObject goalert = (GameObject) Instantiate(ptrGlobal.alert_plane, alert_vec, ptrGlobal.alert_plane.transform.rotation);
                goplane.GetComponent<MovingObjectScript>().alert = goalert;
                

                // Removing the trigger stops it from spawning a second plane.
                Destroy(other.gameObject);
            } else {
                if(other.gameObject.name == "top") {
                }
            }

        }
    }

    /// <summary>
    /// Advances one frame every 0.06 seconds. offsetX grows by a third and moves to the next row,
    /// with offsetY a third lower, when currX passes 3 or offsetX reaches 1. Once currY passes 3,
    /// the sprite is reset and flapping stops.
    /// </summary>
    private void playFlap() {
        if (flapping) {
            if (Time.time - aniStartTime > 0.06) {
                aniStartTime = Time.time;
                if (currX == 3 && currY == 0) {
                } else {
                    offsetX += 0.333333333333f;
                    if (currX > 3 || offsetX == 1) {
                        currX = 1;
                        currY++;
                        offsetY -= 0.333333333333f;
                        offsetX = 0;
                    }
                    if (currY > 3) {
                        currY = 1;
                        currX = 1;
                        offsetX = 0.6666667f;
                        offsetY = 0;
                        flapping = false;
                    }
                }

                currX++;
                SpriteSheetOffset = new Vector2(offsetX, offsetY);
                gameObject.renderer.material.SetTextureOffset("_MainTex", SpriteSheetOffset);
            }
        }
    }
}
