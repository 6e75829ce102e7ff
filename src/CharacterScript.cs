/*
 * Drives the player character. On each fixed step, axes read from ETCInput feed two animators and
 * move the rigidbody, while keys and public attack methods play animations and add jump force.
 * KickAttack sets currentState to Kick for one second, and AddForce polls that window to decide
 * whether a foot contact launches its body. EPunch triggers and Bullet collisions take away health
 * until the first drop to zero disables controls and schedules the lose screen. Water and Ground
 * triggers start and stop the attached particle system.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharacterScript : MonoBehaviour
{
    public Animator dragonAnim;

    public Collider Child;
    public Collision child2;
    public AudioSource WalkkingSOund;
    public GameObject Controls;
    public GameObject YouLose;
    private Vector3 hitpoint;
    public float speed = 3f, startingHealth = 1;
    public float jumpForce = 1500;
    public Image HealthBar;
    public float h, v;

    Vector3 moveDirection = Vector3.zero;

    Vector3 forward = Vector3.zero;
    Vector3 right = Vector3.zero;
    float attackDamage = 0.1f;
    private   Rigidbody rigi;
    private  Vector3 Movement;
    Vector3 lastPosition = Vector3.zero;
    private Animator anim;
    public Megatron2AnimationStates currentState;
    public float currentHealth;
    public Slider healthSlider;
    public Animator EnemyAnimator;



    public EnemyAnimationScript enemy;
    EnemyScript enemyScript;
    public GameObject en;
    private bool damaged;
    private bool isDead;
    private AudioSource audi;

    private Vector3 jumpDirection = Vector3.zero;
    public float var;
    public float har;
    public GameObject Water;
    private ParticleSystem par;
    public bool isGrounded;
    public GameObject leg;


    // Use this for initialization
    void Start()
    {
        rigi = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();

        // The second lookup reaches en's object through its Animator, so en needs an Animator for
        // EnemyScript to be found.
        EnemyAnimator = en.GetComponent<Animator>();

        enemyScript = EnemyAnimator.gameObject.GetComponent<EnemyScript>();
        audi = GetComponent<AudioSource>();
        par = GetComponent<ParticleSystem>();
    }
    void Awake()
    {
        currentHealth = startingHealth;
    }


    // Update is called once per frame
    void Update()
    {
        har = speed;
        if (Input.GetKeyDown("space"))
        {
            anim.SetBool("Jump", true);
            // Space adds jumpForce along the local up axis once per press, while c in FixedUpdate
            // adds it along world y on every fixed step that the key is held.
            rigi.AddForce(transform.up * jumpForce);
        }
    }


    void LateUpdate()
    {
       
    }
    void FixedUpdate()
    {

        h = ETCInput.GetAxis("Horizontal");
        v = ETCInput.GetAxis("Vertical");

        dragonAnim.SetFloat("Walk", v);
        anim.SetFloat("Speed", v);
        anim.SetFloat("SpeedN", v);


        move(h, v);
        if (Input.GetKey("x"))
        {
            anim.Play("Transform");
        }
        if (Input.GetKey("c"))
        {
            Debug.Log("Jumping");
            JumpForce();
        }
     

        }
    public void JumpForce()
    {
        jumpDirection.y = jumpForce;
        rigi.AddForce(jumpDirection);
       
    }
    public void KickAttack()
    {
        dragonAnim.Play("Kick");
        anim.Play("Kick");
        currentState = Megatron2AnimationStates.Kick;
        // Each call schedules its own KickEnd, so after a repeat kick the first pending KickEnd
        // still resets the state one second after the first kick.
        Invoke("KickEnd", 1f);
    }
    void KickEnd()
    {
        currentState = Megatron2AnimationStates.Walk;
    }
    public void PunchAttack()
    {
        dragonAnim.Play("Attack");
        anim.Play("Punch");
    }
    public void jump()
    {        
        dragonAnim.Play("Jump");
    }

    void move(float h, float v)
    {
        Movement.Set(h, 0, v);
        // Inside FixedUpdate, Time.deltaTime gives the fixed step, so with v at 1, speed at 3 and
        // a 0.02s step the body moves 0.06 units along world z per step. The offset ignores the
        // character's rotation.
        Movement = Movement * Time.deltaTime * speed;
        rigi.MovePosition(transform.position+Movement);
    }

    void Animating(float h, float v)
    {
        anim.SetFloat("Speed", v);
    }

    public void TakeDamage(float amount, Vector3 hitpoint)
    {
        damaged = true;
        currentHealth -= amount;
        HealthBar.fillAmount -= amount;

        // With 0.1 taken per hit from a start of 1, death comes at about the tenth hit.
        if (currentHealth <= 0 && !isDead)
        {
            isDead = true;
            dragonAnim.Play("Death");
            anim.Play("Death");
            Controls.SetActive(false);
            // The lose screen appears 3 seconds after death, and then time is frozen.
            Invoke("StopTime", 3f);

        }

    }
    void StopTime()
    {
        YouLose.SetActive(true);
        Time.timeScale = 0f;
    }
        void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "EPunch" )
        {
            dragonAnim.Play("HitImpact");
            anim.Play("HitReaction");
            audi.Play();
            TakeDamage(attackDamage, hitpoint);
        }
        if(col.gameObject.tag == "Water")
        {
            // Entering Water starts the particles, and they keep playing until a later Ground
            // trigger stops them.
            par.Play();
        }
        if(col.gameObject.tag == "Ground")
        {
            par.Stop();
        }

    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Bullet" )
        {
            TakeDamage(attackDamage, hitpoint);

        }

    }
}
