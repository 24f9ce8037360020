/*
 * Drives a floating jet ski: FixedUpdate turns steering wheel and slider values into movement
 * flags and applies a buoyancy force, while Update turns keys or those flags into thrust, yaw and
 * tilt of the visible mesh. The floatTween coroutine keeps raising and lowering waterLevel so the
 * buoyancy target bobs. The public Move, Turn and Stop methods set the same flags from UI, though
 * FixedUpdate overwrites the forward and turn flags each physics step from the wheel and slider.
 * Hitting an object named Mountain10 tells the ShipGameManager the level failed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BoatController : MonoBehaviour {

	bool ended;

    public float waterLevel;
    public float floatHeight;
    public Vector3 buoyancyCentreOffset;
    public bool cruise;
    public float bounceDamp;
    public float rotationFactor;       

	public float jetSkiSpeed;
    public float jetSkiReverseSpeed;
    public float stuntPower;

    public GameObject jetskiMesh;

    public ParticleEmitter waterHitSplash;
    public ParticleEmitter speedSplash;

    public ParticleEmitter waterTrail;

    public UIController uihandler;

   public AudioClip[] JetSkiSounds;

    public SteeringWheel Steering;

    public Slider SpeedSlider;

    public bool crash;

    public Transform _transformCache;
    public Transform _meshTransformCache;

    public GameObject uiController;
    public GameObject gameManager;

    public bool allowstunt;
    private bool moveFwd, moveBack, turnRight, turnLeft;

	// Use this for initialization
	void Awake () 
    {
        // Cached once; Update uses these instead of repeated transform lookups.
        _transformCache = this.transform;
        _meshTransformCache = jetskiMesh.transform;

        uihandler = (UIController)FindObjectOfType(typeof(UIController));
    }

    void Start()
    {

      

        ended = false;
        cruise = true;
        StartCoroutine("floatTween");

        gameManager = GameObject.Find("GameManager");
        uiController = GameObject.Find("UIController");
    }

	void FixedUpdate () 
    {

        // Wheel values beyond plus or minus 0.5 count as a turn; between them neither turn flag is
        // set.
        if (Steering.GetClampedValue() > 0.5)
        {
            turnRight = true;
        }
        else
        {
            turnRight = false;
        }

        // A slider value above 0.2 counts as throttle on.
        if (SpeedSlider.value>0.2)
        {
            moveFwd = true;
        }
        else
        {
            moveFwd = false;
        }

        if (Steering.GetClampedValue() < -0.5)
        {
            turnLeft = true;
        }
        else
        {
            turnLeft = false;
        }

        // Point where buoyancy acts: the offset rotated with the boat and added to its position.
        Vector3 actionPoint = _transformCache.position + _transformCache.TransformDirection(buoyancyCentreOffset);

        // Equals 1 at water level, 0 at floatHeight above it, and grows as the point sinks.
        // Example: waterLevel 0, floatHeight 2 and a point at y 1 give 0.5; at y 3 it is -0.5 and
        // no force is applied.
        float forceFactor = 1f - (actionPoint.y - waterLevel) / floatHeight;
        
       

        if (forceFactor > 0f)
        {
            // Force opposite gravity scaled by depth, reduced by upward velocity times bounceDamp
            // so bouncing dies out; downward velocity increases it.
            Vector3 uplift = -Physics.gravity * (forceFactor - rigidbody.velocity.y * bounceDamp);
            rigidbody.AddForceAtPosition(uplift, actionPoint);
        }
	}
	
	void Update (){


        if(Input.GetKey(KeyCode.W))
        {
          audio.pitch = 1.2f;
        }
        else
        {
          audio.pitch = 1f;
        }
        
        if (!crash)
        {

        float verticalRotation = _meshTransformCache.localEulerAngles.x;

        verticalRotation = verticalRotation > 180 ? verticalRotation - 360 :verticalRotation;

            // Stunt pitching works only while above y 3 and moving faster than 1 unit per second.
            if (_transformCache.position.y > 3)
            {
                if (_transformCache.rigidbody.velocity.magnitude > 1.0f)
                {
                    if (Input.GetKey("q"))
                    {
                        if (Application.loadedLevel == 9)
                            _meshTransformCache.Rotate(-stuntPower * Time.deltaTime, 0f, 0f);
                        else
                            _meshTransformCache.Rotate(-stuntPower * Time.deltaTime, 0f, 0f);
                    }

                    if (Input.GetKey("e"))
                    {
                        // The e flip uses stuntPower less 50, so it turns slower than the q flip.
                        _meshTransformCache.Rotate((stuntPower - 50f) * Time.deltaTime, 0f, 0f);
                    }
                }
            }

            _meshTransformCache.localRotation = Quaternion.Lerp(_meshTransformCache.localRotation, Quaternion.Euler(_meshTransformCache.localEulerAngles.x, 0f, 0f), Time.deltaTime);

            if(Input.GetKey("w") || moveFwd)
            {
                Quaternion fwdQuat = Quaternion.Euler(-5f, 0f, 0f);
                _meshTransformCache.localRotation = Quaternion.Lerp(_meshTransformCache.localRotation, fwdQuat, Time.fixedDeltaTime);
                // Forward thrust is scaled by frame time, unlike reverse thrust below, which is a
                // fixed force each frame.
                rigidbody.AddForce(_transformCache.forward * jetSkiSpeed * Time.deltaTime);
                // Small constant downward push while throttling.
                rigidbody.AddForce(_transformCache.up * -1);

            }

            if(Input.GetKey("s") || moveBack)
            {
                Quaternion backQuat = Quaternion.identity;
                _meshTransformCache.localRotation = Quaternion.Lerp(_meshTransformCache.localRotation, backQuat, Time.fixedDeltaTime);
                rigidbody.AddForce(_transformCache.forward * -jetSkiReverseSpeed);

                // Extra reverse force applies only when drag is exactly 15.
                if(rigidbody.drag == 15)
                {
                    rigidbody.AddForce(_transformCache.forward * -jetSkiReverseSpeed * 10);
                }
            }
            
            if(Input.GetKey("a") || turnRight)
            {
                // Turning needs speed above 1.5, so a stopped boat cannot spin.
                if (_transformCache.rigidbody.velocity.magnitude > 1.5f)
                {
                    if (Input.GetKey(KeyCode.A) || turnRight)
                    {
                        _transformCache.Rotate(0f, rotationFactor * Time.deltaTime, 0f);
                    }
                    else if (Input.GetKeyUp(KeyCode.A) || !turnRight)
                    {
                        _transformCache.Rotate(0f, -rotationFactor * Time.deltaTime, 0f);
                    }
                }
            }

            if (Input.GetKey("d") || turnLeft)
            {
                if (_transformCache.rigidbody.velocity.magnitude > 1.5f)
                {
                    if (Input.GetKey(KeyCode.D) || turnLeft)
                    {
                        _transformCache.Rotate(0f, -rotationFactor * Time.deltaTime, 0f);
                    }
                    else if(Input.GetKeyUp(KeyCode.D) || !turnLeft)
                    {
                        _transformCache.Rotate(0f, rotationFactor * Time.deltaTime, 0f);
                    }
                }
            }

            // Each frame the mesh eases back toward level, undoing tilt from stunts and thrust.
            _meshTransformCache.localRotation = Quaternion.Lerp(_meshTransformCache.localRotation, Quaternion.identity, Time.deltaTime);
        }

    }

    void OnCollisionEnter(Collision col)
    {

        // Matched by object name, so renaming that object in the scene stops the fail.
        if (col.gameObject.name == "Mountain10")
        { 
			gameManager.GetComponent<ShipGameManager>().ShowLevelFail();
        }
    }
    
    void OnTriggerEnter(Collider col)
    {
    }

    public IEnumerator floatTween()
    {
        
        // With t of 1, Lerp returns the target, so the level steps up by 0.5 at once rather than
        // gliding. Example: 0 becomes 0.5, then after 1.4 seconds returns to 0.
        waterLevel = Mathf.Lerp(waterLevel, waterLevel + 0.5f, 1.0f);

        yield return new WaitForSeconds(1.4f);
        waterLevel = Mathf.Lerp(waterLevel, waterLevel - 0.5f, 1.0f);
        yield return new WaitForSeconds(1.4f);
        // Restarts itself by name, giving an endless 2.8 second cycle.
        StartCoroutine("floatTween");
    }

    public void MoveForward()
    {
        moveFwd = true;
    }

    public void MoveBack()
    {
        moveBack = true;
    }

    public void TurnRight()
    {
        turnRight = true;
    }

    public void TurnLeft()
    {
        turnLeft = true;
    }

    public void StopMoveFwd()
    {
        moveFwd = false;
    }

    public void StopMoveBack()
    {
        moveBack = false;
    }

    public void StopTurnRight()
    {
        turnRight = false;
    }

    public void StopTurnLeft()
    {
        turnLeft = false;
    }

}
