/*
 * Pushes this rigidbody upward and along the target's forward axis when a collider tagged Foot
 * enters its trigger while the linked character is kicking. Update copies that character's
 * currentState every frame, so the kick window set in CharacterScript decides whether a hit
 * counts.
 */
using UnityEngine;
using DialogueEditor;
using UnityEngine.SceneManagement;
public class AddForce : MonoBehaviour
{
    private Rigidbody rigi;
    public Transform target;
    public GameObject Hand;
    public GameObject ch;
    CharacterScript character;
    public Megatron2AnimationStates robo;
    Animator roboAnim;
    public float forward = 1000f;
    public float up = 2000f;
    public float TechnicalThrowTime = 2f;
    void Start()
    {
        rigi = GetComponent<Rigidbody>();
        roboAnim = ch.GetComponent<Animator>();
        character = roboAnim.gameObject.GetComponent<CharacterScript>();
    }

    // Update is called once per frame
    void Update()
    {
        robo = character.currentState;

    }
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Foot" && robo == Megatron2AnimationStates.Kick)
        {
            rigi.AddForce(Vector3.up * up);
            rigi.AddForce(target.forward * forward);

        }

    }
}
