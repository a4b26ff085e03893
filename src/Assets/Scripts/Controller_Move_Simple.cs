/*
 * Moves an animated object left every frame at MoveSpeed, and at start can randomize that speed
 * and scale the animator's Speed parameter to match.
 */
using UnityEngine;

public class Controller_Move_Simple : MonoBehaviour
{
    public Animator Animator;
    private Transform _meTransform;

    public bool MoveMooshak = true;
    public bool RandomSpeed = true;
    public bool SetAnimationSpeed = true;

    [Range(-50, 50)]
    public float MoveSpeed = 1;

    // Use this for initialization
    void Start()
    {
        if (RandomSpeed)
        {
            // For example, MoveSpeed 5 becomes a value between 4 and 6, and the animator speed is
            // that value over 12, so 6 gives 0.5.
            MoveSpeed = Random.Range(MoveSpeed - 1, MoveSpeed + 1);
        }

        if (SetAnimationSpeed)
        {
            Animator.SetFloat("Speed", Mathf.Abs(MoveSpeed) / 12);
        }
        
        Animator.Play(0);
        _meTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (MoveMooshak)
        {
            _meTransform.Translate(Vector2.left * (MoveSpeed * Time.deltaTime));
        }
    }
}
