/*
 * Turns a two-axis input into movement on the ground plane. The player faces the direction of
 * travel, turning smoothly toward it. Move stores the latest input, and Update applies it each
 * frame.
 */
using UnityEngine;
using UnityEngine.InputSystem;

[RequireComponent(typeof(CharacterController))]
public class PlayerControler : MonoBehaviour
{
    private Vector2 _input;
    private CharacterController _characterController;
    private Vector3 _direction;

    [SerializeField]
    private float speed;
    [SerializeField]
    private float smoothTime = 0.05f;

    private float _currentVelocity;

    private void Awake()
    {
        _characterController = GetComponent<CharacterController>();
    }
    // Update is called once per frame
    void Update()
    {
        // With zero input, the player neither turns nor moves, and no gravity is applied.
        if (_input.sqrMagnitude == 0)
        {
            return;
        }

        // Atan2(x, z) gives the yaw from +z toward +x. For example, input (1,0) gives 90° and
        // input (0,-1) gives 180°.
        var targetAngle = Mathf.Atan2(_direction.x, _direction.z) * Mathf.Rad2Deg;
        // _currentVelocity carries the turn speed from frame to frame; smoothTime of 0.05 is
        // roughly how long the turn takes to settle.
        var angle = Mathf.SmoothDampAngle(transform.eulerAngles.y, targetAngle, ref _currentVelocity, smoothTime);
        transform.rotation = Quaternion.Euler(0.0f, angle, 0.0f);

        _characterController.Move(_direction * speed * Time.deltaTime);
    }

    /// <summary>
    /// Meant to be bound to an input action's callback. A zero reading makes Update skip movement.
    /// </summary>
    public void Move(InputAction.CallbackContext context)
    {
        _input = context.ReadValue<Vector2>();
        _direction = new Vector3(_input.x, 0.0f, _input.y);
    }
}
