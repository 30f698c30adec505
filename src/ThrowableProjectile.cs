using UnityEngine;

/// <summary>
/// A thrown object that flies along direction every frame.
/// </summary>
public class ThrowableProjectile : MonoBehaviour
{
    public Vector2 direction;
    public float speed = 5f;

    void Update()
    {
        transform.position += (Vector3)(direction * (speed * Time.deltaTime));
    }
}
