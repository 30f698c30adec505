/*
 * Snowman enemy that throws a snowball every FireRate seconds while Target is within FireDistance,
 * and takes knocked-back damage with a short invincibility window, destroying itself once life
 * reaches zero.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class SnowmanScript : MonoBehaviour
{
    private float fireTime = 0f;

    public GameObject Target;
    public float FireDistance = 10.0f;
    public GameObject SnowballPrefab;
    private Rigidbody2D rb;

    public float life = 3f;

    public bool isInvincible = false;
    private bool isHitted = false;
    public float FireRate = 2.0f;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (Vector3.Distance(Target.transform.position, transform.position) < FireDistance)
        {
            // The timer only runs while the target is in range, and starting at zero makes the
            // first shot fire on the first frame in range.
            fireTime -= Time.deltaTime;
            if (fireTime <= 0f)
            {
                fireTime = FireRate;
                // With localScale.x of -1, the snowball spawns 0.5 to the left and 0.2 below, and
                // flies left.
                GameObject Snowball = Instantiate(SnowballPrefab, transform.position + new Vector3(transform.localScale.x * 0.5f, -0.2f), Quaternion.identity);
                Snowball.GetComponent<ThrowableProjectile>().direction = new Vector2(transform.localScale.x, 0);
                Snowball.name = "Snowball";
            }
        }

        if (life <= 0)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// For 0.1 seconds, ApplyDamage ignores further hits.
    /// </summary>
    IEnumerator HitTime()
    {
        isHitted = true;
        isInvincible = true;
        yield return new WaitForSeconds(0.1f);
        isHitted = false;
        isInvincible = false;
    }

    public void ApplyDamage(float damage)
    {
        if (!isInvincible)
        {
            // The sign of damage sets the knockback side, so damage -2 takes 2 life and pushes
            // with force (-500, 100).
            var direction = damage / Mathf.Abs(damage);
            damage = Mathf.Abs(damage);
            life -= damage;
            rb.velocity = Vector2.zero;
            rb.AddForce(new Vector2(direction * 500, 100));
            StartCoroutine(HitTime());
        }
    }
}
