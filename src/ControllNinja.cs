/*
 * Drives a 2D rider from two input paths that lead to the same actions: keys read in Update and
 * FixedUpdate, and Observer events registered in Awake that call the public methods. A and D spin
 * both wheels and push the rigidbody sideways with a force of speed. W and S set the animator's
 * status and tilt the body 5 degrees only while checkGround touches nothing on layer. A trigger
 * hit by anything not tagged Coin sets isDead once, and every input path checks that flag first.
 */
using UnityEngine;
using Observer;

public class ControllNinja : MonoBehaviour {
    public Transform BanhTruoc;
    public Transform BanhSau;

    private Rigidbody2D myRig;
    private Transform myTranform;

    private float speed;

    public Transform checkGround;
    public LayerMask layer;

    public Animator anim;

    bool move;

    /// <summary>
    /// Once true it is never reset here, so all movement, tilting and animation input stay ignored
    /// for the rest of the object's life.
    /// </summary>
    bool isDead = false;

    void Awake()
    {
        // Each handler ignores the sender and parameter and only forwards to the matching public
        // method.
        this.RegisterListener(EventID.OnMoveLeft, (sender, param) =>
        {
            MoveLeft();
        });

        this.RegisterListener(EventID.OnMoveRight, (sender, param) =>
        {
            MoveRight();
        });

        this.RegisterListener(EventID.OnRotateHead, (sender, param) =>
        {
            RotateAhead();
        });

        this.RegisterListener(EventID.OnRotateBack, (sender, param) =>
        {
            RotateBack();
        });

        this.RegisterListener(EventID.OnDropButton, (sender, param) =>
        {
            DropBtn();
        });
    }
    // Use this for initialization
    void Start () {
        myRig = GetComponent<Rigidbody2D>();
        myTranform = transform;

        speed = 30;
    }
	
	// Update is called once per frame
	void Update () {
        if (isDead)
            return;
        if (Input.GetKey(KeyCode.D))
        {          
            // Both wheels turn 20 degrees about z each frame: negative for rightward travel,
            // positive for leftward. The force is applied every frame the key is held.
            BanhTruoc.Rotate(new Vector3(0, 0, 20), -20);
            BanhSau.Rotate(new Vector3(0, 0, 20), -20);
            myRig.AddForce(Vector2.right * speed);           
        }
        else if (Input.GetKey(KeyCode.A))
        {
            BanhTruoc.Rotate(new Vector3(0, 0, 20), 20);
            BanhSau.Rotate(new Vector3(0, 0, 20), 20);
            myRig.AddForce(Vector2.left * speed);           
        }     

        // Releasing W or S returns the animator to status 0, the same value DropBtn sets.
        if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.S))
        {
            anim.SetInteger("status", 0);
        }
    }

    void FixedUpdate()
    {
        if (isDead)
            return;
        if (Input.GetKey(KeyCode.W))
        {
            anim.SetInteger("status", 1);
            // A zero-length cast from checkGround works as a point test. A null collider means the
            // rider is off the ground, and only then may it tilt.
            RaycastHit2D hit = Physics2D.Raycast(checkGround.position, Vector2.zero, 0, layer);
            if (hit.collider == null)
            {
                myTranform.Rotate(new Vector3(0, 0, 20), 5);
            }
        }
        else if (Input.GetKey(KeyCode.S))
        {
            anim.SetInteger("status", 2);
            RaycastHit2D hit = Physics2D.Raycast(checkGround.position, Vector2.zero, 0, layer);
            if (hit.collider == null)
            {
                myTranform.Rotate(new Vector3(0, 0, 20), -5);
            }
        }

    }

    void OnTriggerEnter2D(Collider2D coli)
    {
        if (coli.CompareTag("Coin"))
        {
            coli.gameObject.SetActive(false);
            PlaySound.Instance.PlayMusic(sound.Coin);
        }
        else if (!isDead)
        {
            Debug.Log("Chet cmnr");
            isDead = true;
            // Making the body kinematic stops physics from moving it further after the crash.
            myRig.isKinematic = true;
            PlaySound.Instance.PlayMusic(sound.Ngaxe);
            // Starts at index 1, so child 0 stays active while every later child is hidden.
            for (int i = 1; i < myTranform.childCount; i++ )
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
            anim.Play("NgaXe");
            // Posted after the crash animation starts. Any later trigger contact skips this branch
            // because isDead is already true.
            this.PostEvent(EventID.OnGameOver);
        }
       
    }

    public void MoveLeft()
    {        
        if (isDead)
            return;
        BanhTruoc.Rotate(new Vector3(0, 0, 20), 20);
        BanhSau.Rotate(new Vector3(0, 0, 20), 20);
        myRig.AddForce(Vector2.left * speed);
    }

    public void MoveRight()
    {
        if (isDead)
            return;
        BanhTruoc.Rotate(new Vector3(0, 0, 20), -20);
        BanhSau.Rotate(new Vector3(0, 0, 20), -20);
        myRig.AddForce(Vector2.right * speed);
    }

    public void RotateAhead()
    {        
        if (isDead)
            return;
        // Status 1 pairs with a +5 degree tilt and status 2 with -5 degrees, matching the W and S
        // branches of FixedUpdate.
        anim.SetInteger("status", 1);
        RaycastHit2D hit = Physics2D.Raycast(checkGround.position, Vector2.zero, 0, layer);
        if (hit.collider == null)
        {
            myTranform.Rotate(new Vector3(0, 0, 20), 5);
        }
    }

    public void RotateBack()
    {
        if (isDead)
            return;
        anim.SetInteger("status", 2);
        RaycastHit2D hit = Physics2D.Raycast(checkGround.position, Vector2.zero, 0, layer);
        if (hit.collider == null)
        {
            myTranform.Rotate(new Vector3(0, 0, 20), -5);
        }
    }

    public void DropBtn()
    {
        if (isDead)
            return;
        anim.SetInteger("status", 0);
    }
}
