/*
 * Enemy bot that wanders, chases and casts at the player, and deactivates itself after dying.
 * Update ticks a decision timer and the attack cooldown. Each time the timer passes delay,
 * ChangeState chooses aggressive behaviour when the player is within findRadius and may otherwise
 * switch to wandering or idling; Move then turns toward and walks along the chosen heading every
 * frame. Dying raises OnDeath, and Init restores the wizard so it can be reused.
 */
using UnityEngine;

public class Wizard : Bot {

    public float attack_cd;
    public float attack_damage;
    public float mobility;

    public float speed;
    public float rotationSpeed;
    public float findRadius;
    public float attackRadius;

    public float delay;

    public Animator anim;
    public WizardAnimEvents anim_events;

    public event System.Action<Wizard> OnDeath;
    
    private Rigidbody m_rigidbody;
    private Quaternion targetRotation;

    /// <summary>
    /// Seconds since the last decision. attack_timer counts up to attack_cd and is reset only by
    /// Attack.
    /// </summary>
    private float timer;
    private Vector3 direction;
    private float currentSpeed;

    private Transform target;
    private float attack_timer;

    public bool Dead;

    void Awake()
    {
        m_rigidbody = GetComponent<Rigidbody>();

        Init();
    }

    /// <summary>
    /// Also the respawn entry point: reactivates the object, takes its current facing as the target
    /// rotation, refills hp from hpMax and clears Dead.
    /// </summary>
    public void Init() {

        gameObject.SetActive(true);
        targetRotation = Quaternion.LookRotation(transform.forward);
        hp = hpMax;
        Dead = false;

    }

    private float hp = 30f;
    public override float Health
    {
        get{
            return hp;
        }
        set{
            hp = value;
            // An assignment at or below zero triggers Die once; a dead wizard does not die again.
            if (hp <= 0 && !Dead) Die();
        }
    }

    public override bool Agressive
    {
        get{
            return true;
        }
        set{
        }
    }

    private float hpMax = 30f;
    public override float HealthMax{
        get {
            return hpMax;
        }
        set {
            hpMax = value;
        }
    }

    /// <summary>
    /// Raises OnDeath first, then counts the kill on PlayerController, plays the death sounds and
    /// animation, and deactivates the object 5 seconds later.
    /// </summary>
    private void Die() {
        if (OnDeath != null) OnDeath(this);

        PlayerController.Instance.currentHunter++;
        Sounder.Instance.Play("wizard_death");
        Sounder.Instance.Play("get_goins");
        anim.SetTrigger("Death");
        Dead = true;
        Invoke ("DestroyThis", 5);
    }

    private void DestroyThis() {
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if (Dead) return;

        timer += Time.deltaTime;

        // The cooldown stops counting once it reaches attack_cd.
        if (attack_timer < attack_cd) attack_timer += Time.deltaTime;

        if (CanChangeState())
        {
            ChangeState();
        }

        Move();
    }

    private bool CanChangeState()
    {
        // The check is strictly greater: with delay 1 the wizard decides about once a second, and
        // with delay 0 it decides every frame.
        return timer > delay;
    }

    private void ChangeState()
    {
        timer = 0;
        if (PlayerIsNear(findRadius))
        {
            AgresiveBehaviour();
        }
        else
        {
            // mobility is the chance, per decision, of choosing a new idle or wander behaviour;
            // otherwise the previous speed and heading carry on.
            if (Random.value < mobility)
            {
                SimpleBehaviour();
            }
        }
    }

    private void AgresiveBehaviour() {
        anim.SetBool("Agrro", true);
        target = PlayerController.Instance.player.transform;
        // In attack range the wizard stops and triggers a cast only once the cooldown has run out;
        // out of range it chases at full speed. The heading keeps only its yaw, so the wizard
        // never tilts.
        bool attack = CanAttackPlayer();
        anim.SetBool("AttackRange", attack);
        if (attack) { 
            if (attack_timer >= attack_cd) anim.SetTrigger("CastEnable");
            currentSpeed = 0;
        } else currentSpeed = speed;
        targetRotation = Quaternion.LookRotation(target.position - transform.position);
        targetRotation = Quaternion.Euler(0, targetRotation.eulerAngles.y, 0);
    }

    private void SimpleBehaviour() {
        anim.SetBool("Agrro", false);
        if (Random.Range(0f, 1f) < 0.5f)
        {
            anim.SetBool("Walk", true);
            direction = Random.onUnitSphere;
            direction.y = 0;
            currentSpeed = speed;
            targetRotation = Quaternion.LookRotation(direction);
            targetRotation = Quaternion.Euler(0, targetRotation.eulerAngles.y, 0);
        }
        else
        {
            anim.SetBool("Walk", false);
            currentSpeed = 0;
        }
    }

    private void Move()
    {
        // Motion is applied to the transform rather than through the rigidbody, and only when a
        // Rigidbody exists. Slerping by deltaTime*rotationSpeed turns the wizard gradually, so a
        // chasing wizard curves toward its target.
        if (m_rigidbody != null)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * rotationSpeed);
            transform.position += transform.forward * currentSpeed * Time.deltaTime;
        }
    }

    private bool PlayerIsNear(float radius)
    {
        return Vector3.Distance(transform.position, PlayerController.Instance.player.transform.position) < radius;
    }

    private bool CanAttackPlayer() {
        return Vector3.Distance(transform.position, PlayerController.Instance.player.transform.position) < this.attackRadius;
    }

	/// <summary>
	/// Resets the cooldown, takes 7 from the player's current health, and starts the red fade on
	/// the object named FadeRed.
	/// </summary>
	public void Attack () {
        attack_timer = 0f;
		PlayerController.Instance.healthCurrent -= 7;
		GameObject.Find ("FadeRed").GetComponent<FadeRed>().StartFade ();
	}



}
