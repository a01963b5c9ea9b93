/*
 * Reacts to anything entering this object's trigger collider. It plays one of three squish sounds
 * at random and spawns a death effect prefab held by the GlobalC object. The object's tag chooses
 * which prefab it spawns and how much flight it gives back to the eagle. It then adds one kill and
 * destroys itself. Start must have found the sounds, GlobalC and the eagle by tag before any
 * trigger fires.
 */
using UnityEngine;

public class birdC : MonoBehaviour {

    private GameObject goBlood;
    private GameObject goFeathers;
    private GameObject goSpray;
    private GameObject sndSquish1;
    private GameObject sndSquish2;
    private GameObject sndSquish3;
    private GameObject death;
    private GameObject death_green;
    private eagleC goEagleScript;
    private GlobalC ptrGlobal;
	// Use this for initialization
	void Start () {                      
        ptrGlobal = (GlobalC) GameObject.FindGameObjectWithTag("globalC").GetComponent(typeof(GlobalC));
	    sndSquish1 = GameObject.FindWithTag("sndSquish1");
        sndSquish2 = GameObject.FindWithTag("sndSquish2");
        sndSquish3 = GameObject.FindWithTag("sndSquish3");
        goEagleScript = (eagleC) GameObject.FindWithTag("eagle").GetComponent(typeof(eagleC));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnTriggerEnter(Collider other) {
        // Random.value lies in 0..1, so this gives 1, 2 or 3 (for example 0.5*3+1 = 2.5, floored
        // to 2). A value of exactly 1 gives 4, which the final else also handles.
        int rnd = (int) Mathf.Floor(Random.value * 3f + 1f);
        if(rnd == 1) {
          sndSquish1.audio.Play();
        } else if (rnd == 2) {
          sndSquish2.audio.Play();
        } else {
          sndSquish3.audio.Play();
        }
        

        // The "bird" tag restores 0.3 of flight and any other tag restores 2. updateBar caps the
        // total at 3.
        if(gameObject.tag == "bird") {
            Instantiate(ptrGlobal.deathPrefab, transform.position, ptrGlobal.deathPrefab.transform.rotation);
            goEagleScript.updateBar(0.3f);
        } else {
           Instantiate(ptrGlobal.deathGreenPrefab, transform.position, ptrGlobal.deathGreenPrefab.transform.rotation);
            goEagleScript.updateBar(2f); 
        }
        goEagleScript.updateKillCount(1);
        
       // Destroy takes effect at the end of the frame, after the eagle has been updated.
       Destroy(gameObject);

    }
}
