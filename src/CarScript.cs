/*
 * Tracks health out of 100 and shows the remaining fraction on the health bar. At zero or below it
 * plays the attached particle system and shows the lose object.
 */
using UnityEngine;
using UnityEngine.UI;
public class CarScript : MonoBehaviour {
    public Image HealthBar;
    public GameObject youLose;
    private float currentHealth;
    private float health = 100;
    private float passingHealth;
    private ParticleSystem par;



    void Start () {
        currentHealth = health;
        par = GetComponent<ParticleSystem>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void CarDamage(float amount,Vector3 hitpoint)
    {
        currentHealth -= amount;
        // For example, 100 minus 25 leaves 75, which gives a ratio of 0.75 for the bar's fill
        // amount.
        float passingHealth = currentHealth / health;
        Debug.Log(passingHealth);
        if (passingHealth <= 0)
        {
            par.Play();
            youLose.SetActive(true);

        }
            HealthBarControl(passingHealth);

    }
    public void HealthBarControl(float myHealth)
    {
        HealthBar.fillAmount = myHealth;
    }

}
