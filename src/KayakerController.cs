using UnityEngine;
using System.Collections;
/*Script handles controls, movement and anything else my needed for the kayak gameobject */
public class KayakerController : MonoBehaviour {

    public int isPlayer;
    [HideInInspector]
    public object playerName; 
    [HideInInspector]
    public KayakScript currentKayak; //script that holds all the stats for this kayak 
    [HideInInspector]
    public float Direction; //the direction the kayak is pointeing in 
    [HideInInspector]
    public float DirectionAnim; //the direction the kayak is pointeing in for animator 
    [HideInInspector]
    public float Tilt; //how tilted is the kayak 
    [HideInInspector]
    public float Speed; //current speed of the kayak
    [HideInInspector]
    public bool StuntMode; //if in stunt mode 
    [HideInInspector]
    public StuntZone stuntScript; 
    [HideInInspector]
    public float heightChange; //script used to detect y position changes
    [HideInInspector]
    public float heightTagged; //tracking the height we should be 
    public Animator animator; //character mecanim
 
    [HideInInspector]
    public bool cycle; //stroke cooldown flag
    public Transform lSidePaddle, rSidePaddle; //transform objects showing where the lookat object should be 
    public  bool collidingWater = true; //check for collision
 
    public GameObject paddleSplash; //prefab splash effect
 
    [HideInInspector]
    public bool lSplash,rSplash; //check for making sure we dont spam splashes
 
    [HideInInspector]
    public bool strokeR,strokeL; //check to alternate strokes
 
    public int invY = 1; //controller inversion
 
    //kayak stat coppying vars
    [HideInInspector]
    public float Strength;
    [HideInInspector]
    public float TStrength;
    [HideInInspector]
    public float liftForce;
    [HideInInspector]
    public float upRiverTracking;
    [HideInInspector]
    public float dragOffset;
    [HideInInspector]
    public float angDragOffset;
    [HideInInspector]
    public float MaxSpeed;
    [HideInInspector]
    public float ContinuousDrag;
 
    [HideInInspector]
    public GameObject[] multiHiders; //array that holds the particle effects that get disabled on other player so there are less particles on screen 
 
 
    //sounds effects 
    public AudioClip paddleL,paddleR;
    public AudioSource pLAudio,pRAudio; //audio sources for playing the sounds, this allows me to play two diffrent sounds a the same time
 
    public float drownPause; //slight delay so the second sound doesnt play
 
    public AudioClip drown; //kayak filling with water 
 
    //speed bonus
    public float goFastTimer;
    public bool JustSaidYahoo;
 
    public AudioClip[] yahoo; //yahoo
 
 
    public float wooTimer; //make sure we can say the woo audio 
 
    public int wooHitsR,wooHitsL; //making sure we are using the double hit feature
 
    public AudioClip woo; //the sound the player will make if they hit the paddle buttons for left and right in tight succesion
 
    public bool justSaidLetsGo; //prevent "lets go" from playing everytime the player restarts the level.
 
    public AudioClip letsGo; //lets go audio for when game starts
 
    //vars tracking velocity in the situation where the user pauses...
    Vector3 velocityTemp;
    Vector3 velocityRotTemp;
 
    bool isPaused;
 
    //stunt tracking vars
    public bool noseDown; //bool for best trick tracking
    public float startAngle; //base value the check for rotational difference
    public float pitchAngle; //rotating back and forth tracking
    public float yawAngle;
    public float rollAngle;
 
    public float heightDrop; //how far we drop from max height
 
    public float stuntTimer; //stunt time limits 
 
    public bool stuntReset;
    public bool stuntStarted; //the trick has happened 
 
 
    public float stuntClockStart; //time the stunt was initiated 
 
    public float stuntClock; //time from start to now
 
    public float deltaRotation; //rotation vars 
 
    public float alphaRotation;
    public float betaRotation; 
 
    public float currentRotation; 
 
    public float WindupRotation; //vars for stunt detection 
 
    bool wrighted=true;	//if player has successfully eskimo rolled thier kayak 
 
    //waterCurrent vars   	
    [HideInInspector]
    public Transform waterCurrent; //current marker the kayaker is closest to 
    [HideInInspector]
    public GameObject[] waterCurrentMarkers; //markers the kayaker will be influenced by 
    
    //acccessable scripts
    StartScript startScript; //start script, handles level creation 
    [HideInInspector]
    public BoxCollider BCollide; //the kayaker collider, must control hight as the kayaker stunts 
    [HideInInspector]
    public Vector3 regBSize; //when tricks are cancalled, the kayaker collider must adjust back to normal 
 
    loadingScript loader; //script that holds the players that will be in the game
    GUI_HUD gui; //hud script


    IEnumerator Start () {
        
        //setting the players playername to the proper player for inputmanager
        if(isPlayer == 1){
            playerName = loader.Players[0];
			 //load the accessories for the character
            StartCoroutine(LoadCharacterAccessories(1));
        }
        else if(isPlayer==2){
            playerName = loader.Players[1];
           
            StartCoroutine(LoadCharacterAccessories(2));
        }
        else if(isPlayer==3){
            playerName = loader.Players[2];
           
            StartCoroutine(LoadCharacterAccessories(3));
        }
        else if(isPlayer==4){
            playerName = loader.Players[3];
           
            StartCoroutine(LoadCharacterAccessories(4));
        }
		
		
        // The half-second wait gives currentKayak time to be assigned before its stats are copied
        // below.
        yield return new WaitForSeconds(0.5f);
 
		
 
        //kayak stats
		
		//set the controls variables from the kayak script, different kayaks need different responsivness
        Strength = currentKayak.Strength;
        TStrength = currentKayak.TStrength;
        liftForce = currentKayak.liftForce;
        upRiverTracking = currentKayak.upRiverTracking;
        dragOffset= currentKayak.dragOffset;
        angDragOffset = currentKayak.angDragOffset;
        MaxSpeed= currentKayak.MaxSpeed;
        ContinuousDrag= currentKayak.ContinuousDrag;
 
		//colider for each kayak needs to be set when loaded, it is assigned per kayak within its kayakscript
        BCollide.center = currentKayak.kayakColliderPOS; //set the position and size of the kayakers collider 
 
        // regBSize is the size every stunt and pitch path restores the collider to.
        regBSize = currentKayak.kayakColliderSize; //save the size per kayak so we know what original size is 
 
        BCollide.size = regBSize; // so we know what original size is 
		
		//update the boyancy so the kayaker is floating on the water at its current size 
        BuoyancyForce bf = (BuoyancyForce)GetComponent(typeof(BuoyancyForce));
        // Buoyancy depends on the collider size, so it is recalculated after the size is set.
        bf.Recalculate();
 
 
        multiHiders =  GameObject.FindGameObjectsWithTag("MultiHiders"); //array of particle effects for making disapear on the other player
    }
 
    //finds the closest current marker and stores it in waterCurrent
    public GameObject GetClosestMarker(){
        // With no tagged markers, waterCurrent keeps its previous value.
        waterCurrentMarkers = GameObject.FindGameObjectsWithTag("currentMarker");
        float dist = Mathf.Infinity;
 
        foreach(GameObject t in(waterCurrentMarkers)){
		// Squared distances are compared, which keeps the ordering of real distances without a
		// square root. On ties the first marker found stays.
		float distanceFromObjects = Vector3.SqrMagnitude(t.transform.position - transform.position); 
 
        if (distanceFromObjects >= dist)
        continue; 
 
        dist = distanceFromObjects; 
 
            waterCurrent = t.transform; //set the current marker to be the closesest one
				
        }
        return null;
    }
	//collision detection 
    void OnCollisionEnter(Collision collision){
	//if player hits the water
		FluidVolume vol = (FluidVolume)collision.gameObject.GetComponent(typeof(FluidVolume));
        if(vol)
            collidingWater=true;
    }
 
    void OnCollisionStay(Collision collision){
		//if player hits the water
		FluidVolume vol = (FluidVolume)collision.gameObject.GetComponent(typeof(FluidVolume));
        if(vol)
            collidingWater=true;
		
        
        Vector3 newFlippedForce = new Vector3(0,1,0); //push the kayak up if it hits the river edge
 
 
        //checking if it hits the river edge, relected, reflected..
        if(collision.gameObject.name == "RBoundary" || collision.gameObject.name == "LBoundary"){
            // This impulse repeats on every physics step the kayak touches a boundary.
            rigidbody.AddForce(newFlippedForce*2,ForceMode.Impulse);
        
        }
        //check if the kayak is hitting a rock and subtract from health
        else if(collision.gameObject.name =="prefab_stone_gr9" || collision.gameObject.name == "prefab_stone_gr8" || collision.gameObject.name == "prefab_stone_gr2" || collision.gameObject.name == "prefab_stone_gr1" || collision.gameObject.name == "prefab_stone_gr7"){
            // Health drops by 0.5% of its current value on every physics step of rock contact. For
            // example, 0.8 becomes 0.796, so longer scrapes cost more in total.
            if(!startScript.multiplayerPVP)
                startScript.healthPower = startScript.healthPower - (startScript.healthPower*0.005f);
        }
    }
 
    void OnCollisionExit(Collision collision){
		//if player leaves the water
		FluidVolume vol = (FluidVolume)collision.gameObject.GetComponent(typeof(FluidVolume));
        if(vol)
		collidingWater=false;
    }
 
 
 
    /* General Controls and kayak response happens here. Input values are read through the InputManager per player.
	
	The river current pushes the kayak from the closest current marker. Stick and button input paddles the kayak forwards,
	backwards, sideways and turns it; strokes alternate and have a short cooldown, and fast paddling gives a speed boost.
	
	Without paddle input the kayak can be rolled and pitched; in stunt mode the rotations and heights are tracked
	and completed tricks are reported to the StuntZone script.
	*/
    void FixedUpdate () {
        //if the player mode is satisfied and the game isnt paused
        if (startScript.playerMode && !startScript.gamePaused) {
            //if the game was paused, we must reset the velocities of the kayaker, see paused script
            if(isPaused){
                ResetVel();
                isPaused  =false; //we are not paused now 
                //the pad that re-claimed this slot in the pause menu drives it from now on
                playerName = loader.Players[isPlayer - 1];
            }
            //if his kayaker has just started the game
            if(!justSaidLetsGo){
                //He/She says let's go once at the start
                justSaidLetsGo = true;
                //play LETS GO
                GetComponent<AudioSource>().clip = letsGo;
                GetComponent<AudioSource>().Play();
            }
		
		//constantly finding the closest marker 
		GetClosestMarker();
 
        // Emission is toggled only when the state changes, using squared distances (50 units, so
        // 2500). This runs only with one player or fewer.
        if(startScript.numOfPlayers <=1){
            foreach(GameObject obj in multiHiders){
                float distance = Vector3.SqrMagnitude(obj.transform.position - transform.position);
     
                ParticleSystem components = (ParticleSystem)obj.GetComponent(typeof(ParticleSystem));
     
                float minDistance = 50;
     
                if(components.enableEmission && (distance > (minDistance*minDistance))){
                    components.enableEmission = false;
                }
                else if(!components.enableEmission && (distance < (minDistance*minDistance))){
                    components.enableEmission = true;
                }
     
            }
 
        }
        //if the direction of the current and the angle at which the kayak is currently moving are not close together,
        //the current effect is scaled by the kayaks up river tracking.
        //also if the kayak is only slightly moving,(the speed is low) the current vector shouldnt be so distnict added to it
        float currentsTotEffect;
 
        // The current is scaled by upRiverTracking only when the heading differs from the
        // current's direction by more than 1.5 degrees, the kayak is moving at Speed 0.1 or more,
        // and it touches water. Out of the water the current adds nothing.
        if((Vector3.Angle(transform.forward, waterCurrent.GetComponent<CurrentMarker>().currentModyfier) > 1.5f) && !(Speed <0.1f) && collidingWater == true){
            currentsTotEffect = waterCurrent.GetComponent<CurrentMarker>().currentsForce *upRiverTracking;
        }	
 
        //if the kayak is in the water, the full current force is added
        else if(collidingWater == true){
            currentsTotEffect = waterCurrent.GetComponent<CurrentMarker>().currentsForce;
        }
        else{
            currentsTotEffect = 0;
        }
 
        rigidbody.AddForce(waterCurrent.GetComponent<CurrentMarker>().currentModyfier * currentsTotEffect, ForceMode.Acceleration);	
        //if player is using the controller joystick / standard controller
        if(InputManager.GetAxis("Vertical",(OuyaSDK.OuyaPlayer)playerName) > 0.1f || InputManager.GetAxis("Vertical",(OuyaSDK.OuyaPlayer)playerName) < -0.1f || InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName) > 0.2f || InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName) < -0.2f || ((gui.LToggle.joystickPosition.x > 0.1f || gui.LToggle.joystickPosition.x < -0.1f) || (gui.LToggle.joystickPosition.y > 0.08f || gui.LToggle.joystickPosition.y < -0.08f))){
            //not tilted
            Tilt = 0;
            if(!StuntMode){ //nullify stunts and stunt trackers if not in stunt mode 
                stuntReset = false;
                BCollide.size = regBSize;
            }
            else if(StuntMode){ //if in stunt mode, we must adjust the kayaker collider to detect stunt zone changes
                heightTagged = transform.position.y; //track the height for stunts
                // In stunt mode the collider takes a fixed 3 x 0.85 x 7 box while paddling instead
                // of the kayak's own size.
                BCollide.size = new Vector3(3,0.85f,7);
            }
            /*Roll left, TurnRight unpressed, TurnLeft unpressed, thrust power above 0.1f, kayaker is not in cooldown ||
                ... or the touch stick pushed left, thrust power above 0.1f, kayaker is not in cooldown*/
            if( (!(InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName)>= -0.15f) && !InputManager.GetButton("TurnRight",(OuyaSDK.OuyaPlayer)playerName) && !InputManager.GetButton("TurnLeft",(OuyaSDK.OuyaPlayer)playerName) && !(startScript.thrustPower < 0.1f) && !cycle)
            ||(!(gui.LToggle.joystickPosition.x>= -0.45f) && !(startScript.thrustPower < 0.1f) && !cycle)){
                //making sure that we are going to move in the direction the player is asking
                if(!(gui.LToggle.joystickPosition.x>= -0.08f)){
                    if((!(gui.LToggle.joystickPosition.x>= -0.95f) && gui.LToggle.joystickPosition.y > 0.5f) || (!(gui.LToggle.joystickPosition.x>= -0.95f) && !(gui.LToggle.joystickPosition.y >= -0.5f ) ) ){
                        Direction = .85f * gui.LToggle.joystickPosition.x;
                        DirectionAnim = .85f * gui.LToggle.joystickPosition.x;
                        Debug.Log("one");
                    }
                    //hard turn reduncences, slow down
                    else if(!(gui.LToggle.joystickPosition.y >= 0.5f) && !(gui.LToggle.joystickPosition.y <= -0.5f)){
                        Direction = 1 * gui.LToggle.joystickPosition.x;
                        DirectionAnim = 1 * gui.LToggle.joystickPosition.x;
                        // A hard turn above Speed 0.75 sheds 2% of MaxSpeed per step. Below -0.75
                        // it gains the same amount.
                        if(!(Speed <= .75f))
                            Speed = Speed - .02f * MaxSpeed;
                        else if(!(Speed >= -.75f))
                            Speed = Speed + .02f * MaxSpeed;
					
                        Debug.Log("two");
					
                    }
                    else{
                        Direction = .55f * gui.LToggle.joystickPosition.x ;
                        DirectionAnim = .55f * gui.LToggle.joystickPosition.x;
                        Debug.Log("three");
                    }
                }
                else if(!(InputManager.GetAxis("Vertical",(OuyaSDK.OuyaPlayer)playerName)<= -0.4f)&& !(InputManager.GetAxis("Vertical",(OuyaSDK.OuyaPlayer)playerName)>= 0.4f) ){
                    Direction = 1 * InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName);
                    DirectionAnim = 1 * InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName);
                    if(!(Speed <= .75f))
                        Speed = Speed - .02f * MaxSpeed;
                    else if(!(Speed >= -.75f))
                        Speed = Speed + .02f * MaxSpeed;
                }
                else{
                    Direction = .75f * InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName);
                    DirectionAnim = .75f * InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName);
                }
                //counter water for lift, this make the kayak feel wider and allows the physics engine push the back end of the kayak up against the current
                rigidbody.AddRelativeForce((-1)*Vector3.up * liftForce, ForceMode.Impulse);
                //allow for a double hit repaddle right movement = sound woo
                wooHitsR ++;
				
            }
            /*Roll right, TurnRight unpressed, TurnLeft unpressed, thrust power above 0.1f, kayaker is not in cooldown || ... or the touch stick pushed right, thrust power above 0.1f, kayaker is not in cooldown*/
            else if((!(InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName)<= .15f)&& !InputManager.GetButton("TurnRight",(OuyaSDK.OuyaPlayer)playerName) && !InputManager.GetButton("TurnLeft",(OuyaSDK.OuyaPlayer)playerName) && !(startScript.thrustPower < 0.1f) && !cycle)
            ||(!(gui.LToggle.joystickPosition.x<= .45f) && !(startScript.thrustPower < 0.1f) && !cycle)){
                if(!(gui.LToggle.joystickPosition.x<= .08f)){
                    if((!(gui.LToggle.joystickPosition.x<= .95f) && gui.LToggle.joystickPosition.y > 0.5f) || (!(gui.LToggle.joystickPosition.x<= .95f) && !(gui.LToggle.joystickPosition.y >= -0.5f ) ) ){
                        Direction = .85f * gui.LToggle.joystickPosition.x;
                        DirectionAnim = .85f * gui.LToggle.joystickPosition.x;
                        Debug.Log("one");
                    }
                    //hard turn reduncences, slow down
                    else if(!(gui.LToggle.joystickPosition.y >= 0.5f) && !(gui.LToggle.joystickPosition.y <= -0.5f)){
                        Direction = 1 * gui.LToggle.joystickPosition.x;
                        DirectionAnim = 1 * gui.LToggle.joystickPosition.x;
                        if(!(Speed <= .75f))
                            Speed = Speed - .02f * MaxSpeed;
                        else if(!(Speed >= -.75f))
                            Speed = Speed + .02f * MaxSpeed;
					
                        Debug.Log("two");
					
                    }
                    else{
                        Direction = .55f * gui.LToggle.joystickPosition.x ;
                        DirectionAnim = .55f * gui.LToggle.joystickPosition.x;
                        Debug.Log("three");	
					
                    }
                }
                else if(!(InputManager.GetAxis("Vertical",(OuyaSDK.OuyaPlayer)playerName)<= -0.4f)&& !(InputManager.GetAxis("Vertical",(OuyaSDK.OuyaPlayer)playerName)>= 0.4f) ){
                    Direction = 1 * InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName);
                    DirectionAnim = 1 * InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName);
                    if(!(Speed <= .75f))
                        Speed = Speed - .02f * MaxSpeed;
                    else if(!(Speed >= -.75f))
                        Speed = Speed + .02f * MaxSpeed;
                }
                else{
                    Direction = .75f * InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName);
                    DirectionAnim = .75f * InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName);
                }
				
				
                //counter water for lift
                
                rigidbody.AddRelativeForce((-1)*Vector3.up * liftForce,ForceMode.Impulse);
                //allow for a double hit repaddle left movement = sound woo
                wooHitsL ++;
            }
            //User is asking for a forward movement key is being pressed.
            if( (!(InputManager.GetAxis("Vertical",(OuyaSDK.OuyaPlayer)playerName)>= -.1f) && !strokeR && !(startScript.thrustPower < 0.1f) && !cycle)
            ||((InputManager.GetButton("DUp",(OuyaSDK.OuyaPlayer)playerName) && !strokeR && !(startScript.thrustPower < 0.1f) && !cycle)
            ||(!(gui.LToggle.joystickPosition.y <= .1f) && !strokeR && !(startScript.thrustPower < 0.1f) && !cycle))){
			
                //boast the speed 
                if(!(Speed >= MaxSpeed))
                    Speed = Speed + .3f;
                else
                    Speed = MaxSpeed;
                //allow the next keypress to be for pressing D
                strokeR = true;
                strokeL = false;
                //we only want to be able to push foward about every 1/5th of a second 
                StartCoroutine(CycleTime());
                //make the player press harder every time they paddle (them building up speed)
                startScript.thrustPower = startScript.thrustPower *0.7f;
                //speed boost
                goFastTimer = goFastTimer +0.2f;
            }
            else if( (!(InputManager.GetAxis("Vertical",(OuyaSDK.OuyaPlayer)playerName)>= -.1f) && !strokeL && !(startScript.thrustPower < 0.1f) && !cycle)
            ||((InputManager.GetButton("DUp",(OuyaSDK.OuyaPlayer)playerName)&& !strokeL && !(startScript.thrustPower < 0.1f) && !cycle)
            ||(!(gui.LToggle.joystickPosition.y <= .1f) && !strokeL && !(startScript.thrustPower < 0.1f) && !cycle)) ){
                if(!(Speed >= MaxSpeed))
                    Speed = Speed + .3f;
                else
                    Speed = MaxSpeed;
                //allow the next keypress to be for pressing A
                strokeL = true;
                strokeR = false;
                //we only want to be able to push foward about every 1/5th of a second 
                StartCoroutine(CycleTime());
                //make the player press harder every time they paddle (them building up speed)
                startScript.thrustPower = startScript.thrustPower *0.7f;
                //speed boost
                goFastTimer = goFastTimer +0.2f;
            }
            //User is asking for a backwards movement
            else if( (!(InputManager.GetAxis("Vertical",(OuyaSDK.OuyaPlayer)playerName)<= .1f)&& !strokeR && !(startScript.thrustPower < 0.1f) && !cycle)
            ||((InputManager.GetButton("DDown",(OuyaSDK.OuyaPlayer)playerName)&& !strokeR && !(startScript.thrustPower < 0.1f) && !cycle)
            ||(!(gui.LToggle.joystickPosition.y >= -.1f) && !strokeR && !(startScript.thrustPower < 0.1f) && !cycle)) ){
                if(!(Speed <= -1* MaxSpeed))
                    Speed = Speed - .25f;
                else
                    Speed = -1* MaxSpeed;
				
                strokeR = true;
                strokeL = false;
                //we only want to be able to push backwards about every 1/5th of a second 
                StartCoroutine(CycleTime());
                //make the player press harder every time they paddle (them building up speed)	
                startScript.thrustPower = startScript.thrustPower *0.7f;
                //paddled in reverse, reset speed boost
                goFastTimer = 0;
            }
            else if( (!(InputManager.GetAxis("Vertical",(OuyaSDK.OuyaPlayer)playerName)<= .1f)&& !strokeL && !(startScript.thrustPower < 0.1f) && !cycle)
            ||((InputManager.GetButton("DDown",(OuyaSDK.OuyaPlayer)playerName)&& !strokeL && !(startScript.thrustPower < 0.1f) && !cycle)
            ||(!(gui.LToggle.joystickPosition.y >= -.1f) && !strokeL && !(startScript.thrustPower < 0.1f) && !cycle)) ){
                if(!(Speed <= -1* MaxSpeed))
                    Speed = Speed - .25f;
                else
                    Speed = -1* MaxSpeed;
                strokeL = true;
                strokeR = false;
                //we only want to be able to push backwards about every 1/5th of a second 
                StartCoroutine(CycleTime());
                //make the player press harder every time they paddle (them building up speed)
                startScript.thrustPower = startScript.thrustPower *0.7f;
                //paddled in reverse, reset speed boost
                goFastTimer = 0;
            }
            //User has asked to move side ways slighlty 
            if( (!(InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName)>= -.8f) && !(InputManager.GetAxis("Yaw",(OuyaSDK.OuyaPlayer)playerName)>= -.8f) && !(startScript.thrustPower < 0.1f) && !cycle)
            ||((InputManager.GetButton("DLeft",(OuyaSDK.OuyaPlayer)playerName)&& !(InputManager.GetAxis("Yaw",(OuyaSDK.OuyaPlayer)playerName)>= -.8f) && !(startScript.thrustPower < 0.1f) && !cycle)
            ||(!(gui.LToggle.joystickPosition.x >= -.1f) && !(gui.RToggle.joystickPosition.x >= -.1f) && !(startScript.thrustPower < 0.1f) && !cycle))){
				//to get here the user should be sidewards, the sidewards velocity applies nicely but not really
				//could always use some tweaking
                rigidbody.AddRelativeForce(Vector3.right * (-1), ForceMode.VelocityChange);
                //we only want to be able to push sidewards about every 1/5th of a second 
                StartCoroutine(CycleTime());
            }
            else if( (!(InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName)<= .8f) && !(InputManager.GetAxis("Yaw",(OuyaSDK.OuyaPlayer)playerName)<= .8f) && !(startScript.thrustPower < 0.1f) && !cycle)
            ||((InputManager.GetButton("DRight",(OuyaSDK.OuyaPlayer)playerName)&& !(InputManager.GetAxis("Yaw",(OuyaSDK.OuyaPlayer)playerName)<= .8f) && !(startScript.thrustPower < 0.1f) && !cycle)
            ||(!(gui.LToggle.joystickPosition.x <= .1f) && !(gui.RToggle.joystickPosition.x <= .1f) && !(startScript.thrustPower < 0.1f) && !cycle))){
                rigidbody.AddRelativeForce(Vector3.right * (1), ForceMode.VelocityChange);
                //we only want to be able to push sidewards about every 1/5th of a second 
                StartCoroutine(CycleTime());
            }
            //speed boost once the player has paddled fast long enough
            if(!(goFastTimer <= 5))
                StartCoroutine(GoingFast());

        }
        //if no paddle input is given
        else if (!(InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName)>= .2f) && !(InputManager.GetAxis("Roll",(OuyaSDK.OuyaPlayer)playerName)<= -.2f) && !(InputManager.GetAxis("Vertical",(OuyaSDK.OuyaPlayer)playerName)>= .2f) && InputManager.GetAxis("Vertical",(OuyaSDK.OuyaPlayer)playerName) > -.2f
        ||((gui.LToggle.joystickPosition.x > -.1f || gui.LToggle.joystickPosition.x < .1f) || (gui.LToggle.joystickPosition.y > -.1f || gui.LToggle.joystickPosition.y < .1f ) )){
            //reset speed boost if user has stopped paddling 
            goFastTimer =0;
            float tilt;
            //tilt the kayak depending on how far the nose is pointing up or down
            float angle=Vector3.Angle(transform.forward,(-1)*Vector3.up);
 
            // angle is measured from straight down: under 45 is nose down, over 135 is nose up.
            // Between 85 and 95 the kayak counts as level, and the collider and buoyancy are
            // restored.
            if( !(angle >= 45))
                Tilt = 1; 
            else if(!(angle <=135))
                Tilt = -1;
            else if(!(angle <=85) && !(angle >=95)){
                BCollide.size=regBSize;
                BuoyancyForce bf = (BuoyancyForce)GetComponent(typeof(BuoyancyForce));
                bf.Recalculate();
                Tilt=0;
 
            }
			
        
            if(!(InputManager.GetAxis("Yaw",(OuyaSDK.OuyaPlayer)playerName) >=-.8f)|| InputManager.GetButton("Orbit",(OuyaSDK.OuyaPlayer)playerName) ||( !(gui.RToggle.joystickPosition.x >= -.1f)&& !(gui.RToggle.joystickPosition.y >= .1f) && !(gui.RToggle.joystickPosition.y <= -.1f) )){
                Direction = 1;
                DirectionAnim=1;
                alphaRotation= alphaRotation +1;
            
                rigidbody.AddRelativeTorque(Vector3.forward *((TStrength/2)*Direction), ForceMode.Impulse);
 
                BCollide.size=regBSize;
            }
            else if(!(InputManager.GetAxis("Yaw",(OuyaSDK.OuyaPlayer)playerName) <=.8f)|| InputManager.GetButton("Exit",(OuyaSDK.OuyaPlayer)playerName) ||( !(gui.RToggle.joystickPosition.x <= .1f)&& !(gui.RToggle.joystickPosition.y >= .1f) && !(gui.RToggle.joystickPosition.y <= -.1f)) ){
                Direction = -1;
                DirectionAnim=-1;
                alphaRotation= alphaRotation -1;
                rigidbody.AddRelativeTorque(Vector3.forward *((TStrength/2)*Direction), ForceMode.Impulse);

               

               
                BCollide.size=regBSize;
            }
      

            if(!(InputManager.GetAxis("Pitch",(OuyaSDK.OuyaPlayer)playerName) >=-.8f)|| InputManager.GetButton("Option",(OuyaSDK.OuyaPlayer)playerName) ||( !(gui.RToggle.joystickPosition.y <= .1f)&& !(gui.RToggle.joystickPosition.x >= .1f) && !(gui.RToggle.joystickPosition.x <= -.1f) )){
                tilt=1;
                rigidbody.AddRelativeTorque(Vector3.right*((TStrength/2)*tilt), ForceMode.Impulse);

               
                // Pitching shrinks the collider to 2.1 x 2.1 x 1, so buoyancy must be recalculated
                // for the new size.
                BCollide.size=  new Vector3(2.1f,2.1f,1);
                BuoyancyForce bf = (BuoyancyForce)GetComponent(typeof(BuoyancyForce));
                bf.Recalculate();

                // deltaRotation and alphaRotation count physics steps of held input, not degrees.
                // So pitchAngle above 43 means the pitch input was held for more than 43 steps
                // since the last reset.
                deltaRotation = deltaRotation + 1; //if tilted down +
                Tilt = -1;

            }
            else if(!(InputManager.GetAxis("Pitch",(OuyaSDK.OuyaPlayer)playerName) <=.8f)|| InputManager.GetButton("Acceleration",(OuyaSDK.OuyaPlayer)playerName) ||( !(gui.RToggle.joystickPosition.y >= -.1f)&& !(gui.RToggle.joystickPosition.x >= .1f) && !(gui.RToggle.joystickPosition.x <= -.1f))){
                tilt=-1;
                rigidbody.AddRelativeTorque(Vector3.right*((TStrength/2)*tilt), ForceMode.Impulse);

                
                BCollide.size=  new Vector3(2.1f,2.1f,1);

                BuoyancyForce bf = (BuoyancyForce)GetComponent(typeof(BuoyancyForce));
                bf.Recalculate();

                deltaRotation = deltaRotation - 1;
                Tilt = 1;
            }
            else
                tilt=0;

            // betaRotation sums the raw y angular velocity once per step. It is a step-weighted
            // total, not an angle.
            betaRotation = betaRotation + rigidbody.angularVelocity.y;	
            pitchAngle=deltaRotation - startAngle;
            yawAngle=betaRotation - startAngle;
            rollAngle=alphaRotation - startAngle;

            // From here on, tilt holds the kayak's current height, not a tilt value. The Loop and
            // Hail Mary checks below compare it with the heights tagged when the stunt began.
            tilt = transform.position.y;
            //stunt detection vars 
            if(stuntReset == false && StuntMode == true){
                stuntReset = true;
                deltaRotation =0;
                betaRotation =0;
                alphaRotation=0;
                heightChange = transform.position.y;
                heightTagged = transform.position.y;
                stuntTimer = 0;
            }
            //if the trick was acheived 
            if(StuntMode && !(pitchAngle <= 43 || Mathf.Abs(rollAngle) >= 5 || tilt+2 >= heightTagged ))
            {
                Debug.Log("---------------------------------------------------------------LOOP--------------------------------------");
                stuntScript.CompletedStunt("Loop",isPlayer);
                deltaRotation = 0;
            }
     
            // A Hail Mary uses the same pitch and roll limits but needs a drop of more than 4
            // below heightChange. A kayak that has dropped that far also meets the Loop height
            // check if heightTagged was not updated since.
            if(StuntMode && !(pitchAngle <= 43 || Mathf.Abs(rollAngle) >= 5 || tilt+4 >= heightChange))
            {
                Debug.Log("---------------------------------------------------------------HAIL MARY--------------------------------------");
                stuntScript.CompletedStunt("HailMary",isPlayer);
                deltaRotation = 0;
            }		
            // This is the mirror of Hail Mary and needs pitchAngle below -43.
            if(StuntMode && !(pitchAngle >= -43 || Mathf.Abs(rollAngle) >= 5 || tilt+4 >= heightChange))
            {
                Debug.Log("---------------------------------------------------------------HAIL MARY REVERSED--------------------------------------");
                stuntScript.CompletedStunt("HailMaryReversed",isPlayer);
                deltaRotation = 0;
            }
			
			
            // The Eskimo roll needs more than 22 roll steps in either direction while pitch stays
            // within 5 steps. Only alphaRotation is cleared afterwards.
            if(StuntMode && !(Mathf.Abs(pitchAngle) >= 5 || Mathf.Abs(rollAngle) <= 22 ))
            {
                stuntScript.CompletedStunt("EskimoRoll",isPlayer);
                alphaRotation = 0;
            }

            // Both stalls share stuntTimer, which grows by 0.01 per qualifying step. A stall is
            // reported once it passes 1.2, about 121 steps with the nose held past 45 degrees,
            // and the timer starts again.
            if(StuntMode && !(angle >= 45 || Mathf.Abs(rollAngle) >= 10))
            {
                stuntTimer = stuntTimer + 0.01f;
                if(!(stuntTimer <= 1.2f)){
                    stuntScript.CompletedStunt("BowStall",isPlayer);
                    deltaRotation = 0;
                    stuntTimer = 0;
                }
            }

            if(StuntMode && !(angle <= 135 || Mathf.Abs(rollAngle) >= 5))
            {
                stuntTimer = stuntTimer + 0.01f;
                if(!(stuntTimer <= 1.2f)){
                    stuntScript.CompletedStunt("SternStall",isPlayer);
                    deltaRotation = 0;
                    stuntTimer = 0;
                }
            }


        }

        // On mobile the triggers are read as axes with 0.3 and 0.2 thresholds. Elsewhere the
        // TurnRight and TurnLeft buttons must be pressed one at a time.
        if((!(InputManager.GetAxis("TurnRight",(OuyaSDK.OuyaPlayer)playerName)>= -.3f) && InputManager.GetAxis("TurnLeft",(OuyaSDK.OuyaPlayer)playerName) > -.2f) || (InputManager.GetButton("TurnRight",(OuyaSDK.OuyaPlayer)playerName) && !InputManager.GetButton("TurnLeft",(OuyaSDK.OuyaPlayer)playerName) && !loader.isMobile) || (!(InputManager.GetAxis("TurnRight",(OuyaSDK.OuyaPlayer)playerName)<= .3f) && !(InputManager.GetAxis("TurnLeft",(OuyaSDK.OuyaPlayer)playerName)>= .2f ) && (loader.isMobile))) {
            Debug.Log("Paddle Right");
            Direction = 1 * InputManager.GetAxis("TurnRight",(OuyaSDK.OuyaPlayer)playerName);
            DirectionAnim = 1 * InputManager.GetAxis("TurnRight",(OuyaSDK.OuyaPlayer)playerName);
            // Turn strokes slow the boat by 2% of MaxSpeed per step once Speed is above 0.5. In
            // reverse below -0.5 they speed it up by the same amount.
            if(!(Speed <= .5f))
                Speed = Speed - .02f * MaxSpeed;
            else if(!(Speed >= -.5f))
                Speed = Speed + .02f * MaxSpeed;
			
			
            rigidbody.AddRelativeForce((-1)*Vector3.up * liftForce,ForceMode.Impulse);//counter water for lift
            wooHitsL ++;/* for hitting double */
        }
        else if((!(InputManager.GetAxis("TurnRight",(OuyaSDK.OuyaPlayer)playerName)<= -.2f) && InputManager.GetAxis("TurnLeft",(OuyaSDK.OuyaPlayer)playerName) < -.3f) || (!InputManager.GetButton("TurnRight",(OuyaSDK.OuyaPlayer)playerName) && InputManager.GetButton("TurnLeft",(OuyaSDK.OuyaPlayer)playerName) && !loader.isMobile) ||(!(InputManager.GetAxis("TurnRight",(OuyaSDK.OuyaPlayer)playerName)>= .2f ) && !(InputManager.GetAxis("TurnLeft",(OuyaSDK.OuyaPlayer)playerName)<= .3f) && (loader.isMobile))){ 
            Debug.Log("Paddle Left");
            Direction = -1 * InputManager.GetAxis("TurnLeft",(OuyaSDK.OuyaPlayer)playerName);
            DirectionAnim = -1 * InputManager.GetAxis("TurnLeft",(OuyaSDK.OuyaPlayer)playerName);
            if(!(Speed <= .5f))
                Speed = Speed - .02f * MaxSpeed;
            else if(!(Speed >= -.5f))
                Speed = Speed + .02f * MaxSpeed;
			
            rigidbody.AddRelativeForce((-1)*Vector3.up * liftForce,ForceMode.Impulse);//counter water for lift
            wooHitsR ++; /* for hitting double */
        }
        //extra movement stuff
        if(!(Speed <= 0.1f))
            Speed = Speed - 0.007f * MaxSpeed; //small slow down on forward direction
        else if(!(Speed >= -0.1f))
            Speed = Speed + 0.005f * MaxSpeed; //small speed  up if moving backwards
        else {
            Speed = 0;
        }
        // Turning decays by 0.075 per step and snaps to 0 within ±0.08. A full turn of 1 settles
        // to 0 after 14 steps.
        if(!(Direction <= .08f))//small slow down on direction turning
            Direction = Direction - .075f;
        else if(!(Direction >= -.08f))
            Direction = Direction + .075f;
        else{
            Direction = 0;
        }
        DirectionAnim = Direction;
 
        float dragAlter;
        //the faster the kayak the less drag it has on it(the rougher the water feels)
        dragAlter = MaxSpeed + ContinuousDrag;
        dragAlter = dragAlter - Speed;
        // Below 1.2 the drag is left at its previous value rather than lowered further.
        if(!(dragAlter < 1.2f)){//stop from freezing up, at that drag level
            rigidbody.drag = dragAlter + dragOffset;
            rigidbody.angularDrag = dragAlter + angDragOffset;
        }
        //SPEED and turning parameters to animator
        animator.SetFloat("Speed", Speed);
        animator.SetFloat("Tilt", Tilt);
        animator.SetFloat("Direction", DirectionAnim);
 
        //Move Character
        if(Speed!=0 && !(startScript.thrustPower < 0.1f)){
            // Speed is turned into a per-step velocity change. For example, Strength 9 and Speed 3
            // add 0.3 forward velocity on every physics step.
            float newStrength = Strength * Speed /90; 
            rigidbody.AddRelativeForce(Vector3.forward * newStrength, ForceMode.VelocityChange);
        }
        else if(!(startScript.thrustPower > 0.01f))
            Speed = 0;
 
        //Turn Character
        rigidbody.AddRelativeTorque(Vector3.up*(TStrength * Direction) , ForceMode.Acceleration);
 
        //send bubbles where paddle should be
	//first check if that paddle is allready underwater... if it's not emit bubbles
        if(!(lSidePaddle.position.y >= transform.position.y) && !lSplash ){
                lSplash =true;
                Vector3 tempPos = lSidePaddle.position;
                tempPos.y = tempPos.y+.5f; //position has to be slightly above to give the player satisfactory bubbles
                Instantiate(paddleSplash,tempPos,transform.rotation);
                if(!pLAudio.audio.isPlaying){
                    pLAudio.audio.clip=paddleL;
                    pLAudio.audio.Play();
                }
        }
        //paddle must be back out of the water to allow retriggering of splashing
        else if(!(lSidePaddle.position.y<= transform.position.y+.3f ) ){
            lSplash = false;
        }
 
        if(!(rSidePaddle.position.y >= transform.position.y ) && !rSplash ){
            rSplash =true;
            Vector3 tempPos = rSidePaddle.position;
            tempPos.y = tempPos.y+.5f;
            Instantiate(paddleSplash,tempPos,Quaternion.identity);
            if(!pRAudio.audio.isPlaying){
                pRAudio.audio.clip=paddleR;
                pRAudio.audio.Play();
            }
        }
        else if(!(rSidePaddle.position.y<= transform.position.y +.3f)){ //paddle must be back out of the water to allow retriggering of splashing
            rSplash = false;
        }
		
        //check if kayaker is upside down
        if(!(Vector3.Angle( transform.up,Vector3.up) <= 120) && !(startScript.healthPower < 0)){
            if(!startScript.multiplayerPVP)
                startScript.healthPower = startScript.healthPower - 0.0025f; //constant teakting of health if upside downn
            PlayGurgle();  //turtney sound
			
            StartCoroutine(TutorialTurnOver());

        }
        else{
            // Upright, health recovers 0.15% of the gap to 1 each step. For example, 0.5 becomes
            // 0.50075, so health approaches 1 without passing it from below.
            startScript.healthPower = startScript.healthPower + (1-startScript.healthPower)*0.0015f;
            // wrighted is cleared only by TutorialTurnOver. Once upright again, this help is shown
            // once and the flag set back.
            if(!wrighted && gui.tutorial){
                StartCoroutine(gui.TutorialHelp("wrightYourself",true));
                wrighted = true;
            }
        }
		
        // This snapshot is taken only on active steps. ResetVel restores it after a pause, because
        // the paused branch zeroes the rigidbody velocities.
        velocityTemp = rigidbody.velocity;
        velocityRotTemp = rigidbody.angularVelocity;


        //woo hit the two paddle keys in succesion
        if(!(wooTimer <=2)){
            // The woo needs more than 5 hits on each side inside one window. The window closes
            // once wooTimer, growing 0.05 per step, passes 2 (41 steps), and then all counters
            // reset whether or not the clip played.
            if(wooHitsR >5 && wooHitsL>5 && !audio.isPlaying){
                audio.clip = woo;
                audio.Play();
            }
            wooHitsR = 0;
            wooHitsL = 0;
            wooTimer = 0;
        }else{
            wooTimer = wooTimer + 0.05f;
        }
		
	
		}else if(!isPaused){ //if the game is paused
            //velocity has to equall 0
            rigidbody.velocity = new Vector3(0,0,0);
            rigidbody.angularVelocity = new Vector3(0,0,0);
            //dont update with forces
            rigidbody.isKinematic = true;
		
            //stop all animation
            animator.speed =0;
			
            isPaused = true;
        }
    }
 
    //resume after the game was paused
    public void ResetVel(){
        // The body must be non-kinematic again before the saved velocities can take effect.
        rigidbody.isKinematic = false;
        //let all forces resume
        rigidbody.velocity = velocityTemp;
        rigidbody.angularVelocity=velocityRotTemp; 
        animator.speed =1;
	
    }
 
    //short cooldown between strokes
    public IEnumerator CycleTime(){
        // A call made while the cooldown is running does nothing, so overlapping calls never
        // extend the 0.2 s wait.
        if(!cycle){
            cycle = true;
            yield return new WaitForSeconds(.2f);
            cycle = false;
        }		
    }
 
 
    //load the character the players chosen
    public IEnumerator LoadCharacterAccessories(int player){
        //wait for character to set up
        yield return new WaitForSeconds(.8f);
 
        //headnode
        Transform headNode = transform.FindChild("CharacterSeat/Paddler_Character/Hips/Spine/Chest/Neck/Head/HatNode_NeutralPose/HatNode");
 
		//loads the setup values from playerpref 
        string charToLoad = PlayerPrefs.GetString("playerSetup"+player);
        Debug.Log(charToLoad+" "+player);
        // No saved character yet (a river started without customising) means the first helmet and hair in their first colours.
        if (charToLoad == string.Empty) charToLoad = "0,0,0,0";
        // The playerSetup value must hold at least four comma-separated integers: helmet index,
        // helmet color, hair index, hair color. Fewer fields or a non-numeric field makes the
        // indexing or int.Parse below throw.
        string[] selectedChar = charToLoad.Split(',');
 
		//position in array from playerpref
        int currentHelmet = int.Parse(selectedChar[0]);
		//color in array from playerpref
        int helmetColor = int.Parse(selectedChar[1]);
 
 
        GameObject spawnedHelmet;
        //spawn the helmet from array at the head node and parent it to the head node's parent
        spawnedHelmet = (GameObject)Instantiate(startScript.HelmetArray[currentHelmet],headNode.transform.position,headNode.transform.rotation);
        spawnedHelmet.transform.parent = headNode.transform.parent;
 
		//call the method to update the material color
        HatTypeScript helmetColorScript = (HatTypeScript)spawnedHelmet.GetComponent(typeof(HatTypeScript));
        helmetColorScript.SwapColor(helmetColor,player);
 
        //same shenanigans as above for the hair
        int currentHair = int.Parse(selectedChar[2]);
        int hairColor = int.Parse(selectedChar[3]);
        Debug.Log("currentHair " + currentHair + " hairColor "+ hairColor);
        GameObject spawnedHair;
        spawnedHair = (GameObject)Instantiate(startScript.HairArray[currentHair],headNode.transform.position,headNode.transform.rotation);
        spawnedHair.transform.parent = headNode.transform.parent;
 
        HatTypeScript hairColorScript = (HatTypeScript)spawnedHair.GetComponent(typeof(HatTypeScript));
        hairColorScript.SwapColor(hairColor,player);
    }
 
    //if the kayak is still turned over after half a second, show the tutorial hint
    public IEnumerator TutorialTurnOver(){
        yield return new WaitForSeconds(.5f);
        // After half a second the kayak must still be more than 150 degrees from upright before
        // the hint is shown and wrighted cleared.
        if(!gui.tutorial && !(Vector3.Angle(transform.up,Vector3.up) <= 150)){
            StartCoroutine(gui.TutorialHelp("wrightYourself",false));
            wrighted = false;
        }
    }

    //yahoooo
    public IEnumerator GoingFast(){
        // Later calls skip the sound while JustSaidYahoo is set. Every started call still clears
        // goFastTimer and the flag 12 seconds after its own start.
        if(!JustSaidYahoo && yahoo !=null){
            JustSaidYahoo = true;
            // Random.Range with integers excludes the upper bound, so every index of yahoo is
            // valid when the array is not empty.
            GetComponent<AudioSource>().clip = yahoo[Random.Range(0,yahoo.Length)]; //play a random yahoo from the array
            GetComponent<AudioSource>().Play();
        }
        yield return new WaitForSeconds(12);
        goFastTimer=0;
        JustSaidYahoo = false;
    }
	
	//turtney sounnds
    public void PlayGurgle(){
        // drownPause limits the gurgle to at most one start per second while the kayak stays
        // upside down.
        if (drownPause < Time.time){
            drownPause = Time.time + 1.0f;
            GetComponent<AudioSource>().clip = drown;
            GetComponent<AudioSource>().Play();
        }
    }
 
    /// <summary>
    /// Start and FixedUpdate use startScript, BCollide, loader and gui, which are assigned only
    /// here. This must therefore have run before them.
    /// </summary>
    public void Main(){ 
        //Shortcuts
        startScript = (StartScript)FindObjectOfType(typeof(StartScript)); //start script initiallized so that i can get the diff variables stored there
        BCollide = (BoxCollider)GetComponent(typeof(BoxCollider));
 
        loader = (loadingScript)FindObjectOfType(typeof(loadingScript)); //the loading script
        gui = (GUI_HUD)FindObjectOfType(typeof(GUI_HUD)); //hud script, splah and time etc.
    }
}
