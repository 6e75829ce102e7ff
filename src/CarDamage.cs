/*
 * Keeps health for a dragon-driven body. Trigger hits from EFoot or Bullet colliders lower health
 * and drain the health bar, and the first drop to zero or below plays the death animation,
 * disables controls and, five seconds later, freezes time and shows the lose screen. Update sets
 * isFlying from the grounded check every frame, and FixedUpdate passes it to the animator. Fire
 * swaps the cameras and shows smoke until its delayed reset runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class CarDamage : MonoBehaviour {
    public GameObject cameraCub1;
    public GameObject cameraCub2;
    public Animator DragonAnim;

    public AudioSource audi;
    public GameObject smokeParticle;
    public GameObject Youlose;
    public GameObject Controls;

    public Image HealthBar;
    private float startingHealth = 1;
    private Vector3 hitpoint;
    private float attackDamage = 0.1f;
    private float currentHealth;

    private Rigidbody rigi;
    public Transform target;
    EnemyScript enemy;
    public float forward = 100000f;
    public float up = 200000f; public float TechnicalThrowTime = 2f;

    public Megatron2AnimationStates robo;
    public EnemyAnimationScript enem;
    public DragonGrounded isgrounded;
    public bool isFlying;
    Animator roboAnim;
    private bool damaged;
    private bool isDead;
    private int fires;
    private ParticleSystem par;



    /// <summary>
    /// Awake runs before Start, so health is full before any damage can arrive.
    /// </summary>
    void Awake()
    {
        currentHealth = startingHealth;
    }
    void Start () {
        rigi = GetComponent<Rigidbody>();
        par = GetComponent<ParticleSystem>();
        audi = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
    
            if(isgrounded.isGrounded())
            {
            Debug.Log("Not FLying");
             isFlying = false;
            }
            else
            {
            Debug.Log("FLying");
            isFlying = true;
            }
	}
    private void FixedUpdate()
    {
        DragonAnim.SetBool("IsFlying", isFlying);
    }
    public void Fire()
    {
        cameraCub1.SetActive(true);
        cameraCub2.SetActive(false);
        DragonAnim.Play("FireAttackFly");
        smokeParticle.SetActive(true);
        // The fire effect and the swapped cameras last 4 seconds after the last Fire.
        fires++;
        StartCoroutine(FireStop());

    }
        IEnumerator FireStop()
        {
        yield return new WaitForSeconds(4f);
        // Each Fire adds one to fires and each FireStop removes one, so only the last pending
        // reset restores the cameras: Fire at 0s and 2s gives fires 2, the reset at 4s drops it to
        // 1 and quits, and the one at 6s reaches 0 and restores.
        if (--fires > 0) yield break;
        smokeParticle.SetActive(false);
        cameraCub1.SetActive(false);
        cameraCub2.SetActive(true);
        }
      void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "EFoot")
        {
            rigi.AddForce(Vector3.up * up);
            rigi.AddForce(target.forward * forward);
            // Health starts at 1 and each hit takes 0.02, so it reaches zero after about 50 hits.
            TakeDamage(0.02f, hitpoint);
        }
        if (col.gameObject.tag == "Bullet" )
        {
            TakeDamage(0.02f,hitpoint);

        }

    }
    public void TakeDamage(float amount, Vector3 hitpoint)
    {
        damaged = true;
        currentHealth -= amount;
        HealthBar.fillAmount -= amount;

        // isDead keeps later hits from replaying the death animation and scheduling StopTime
        // again.
        if (currentHealth <= 0 && !isDead)
        {
            isDead = true;
            DragonAnim.Play("Death");
            audi.Play();
            Controls.SetActive(false);
            
            Invoke("StopTime", 5f);
            

        }

    }
    void StopTime()
    {
        Time.timeScale = 0f;
        Youlose.SetActive(true);
    }
}
