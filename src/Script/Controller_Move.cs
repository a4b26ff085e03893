/*
 * Moves the object right at RunSpeed units per second while gameplay runs and Controller_Health's
 * Instance isn't dead.
 */
using UnityEngine;

public class Controller_Move : MonoBehaviour
{
    public Animator Animator;

    private Transform _playerTransform;

    public float RunSpeed = 15f;
    public float RunSpeed1 = 40f;
    public float JumpPower = 1f;
    public string State = "Run";

    void Start()
    {
        _playerTransform = GetComponent<Transform>();
        // The animator speed is RunSpeed divided by 45, so 15 gives about 0.33.
        Animator.SetFloat("Speed", RunSpeed / 45);
    }

    void Update()
    {
        if (!Manager_Gameplay.Instance.Playing) return;
        if (Controller_Health.Instance.Dead) return;

        _playerTransform.Translate(Vector2.right * RunSpeed * Time.deltaTime);
    }
}
