/*
 * Moves the first-person player with a CharacterController, handling walking, running, jumping,
 * crouching, footstep audio, fall death and respawn. Update calls MovePlayer, Runforces and
 * PlayerDoun in that order, and only while the static _playerdead flag is clear. On desktop
 * (_androidOFF) input comes from the keyboard and mouse. Otherwise it comes from fields written by
 * JoystikScript and by the public toggle methods. DeadPlayer takes control away, and UpPlayer
 * restores it at the position saved in AllScore.
 */
using UnityEngine;
using UnityEngine.UI;


public class FPSCharControlerPlayer : MonoBehaviour
{
    /// <summary>
    /// The flag is static, so other components such as ActiveZone can check for death without a
    /// reference. Start resets it to false on each scene load.
    /// </summary>
    public static bool _playerdead;

    public float _CurentSpeed;

    private CharacterController _controller;

    public float walkspeed = 4f, RunSpeed = 7, jumpSpeed = 8, gravity = 20.0f;

    private Vector3 moveDirection = Vector3.zero;

    public Vector3 m_OriginalCameraPosition;

    public float AudioWalkSpeed = 0.65f, AudioRunSpeed = 0.35f;

    private AudioSource a_Source;

    public AudioClip[] a_clipsStep;

    [Tooltip("audio смерть игрока")]
    [Space(30)]
    public AudioClip _a_playerD;

    /// <summary>
    /// t is the time since the last footstep, and _audSpeed is the interval between steps for the
    /// current gait.
    /// </summary>
    float t = 0, _audSpeed;
    private Camera m_Camera;

    private Animator _camanim;

    /// <summary>
    /// Standing controller height; CrouchOf restores it and the stand-up raycast uses it.
    /// </summary>
    private float oldHeight;
    private Vector3 newPos;

    public float newHeight = 0.7f, speedcrouch = 5;
    public bool ssit;

    private Vector3 CentrVectorNew, CentrVectorOld;

    public float crouchWalkSeed, CrouchRunSpeed;

    public float pushPower = 2;

    private CameraFPS _camfps;
    private MenuGlav _menu;
    [HideInInspector]
    public bool _crouchplayer;

    public LayerMask _mask;

    /// <summary>
    /// StartYPos holds the peak height of the current airborne span and EndYPos the latest height.
    /// On landing, a drop greater than DamegHold kills the player.
    /// </summary>
    public float StartYPos, EndYPos, DamegHold = 4;

    private bool DamegMe;
    private bool _firstcall;

    private float tmfall;
    public bool PROVPleerDead;

    /// <summary>
    /// When _flip is set, the next grounded frame resets both heights instead of measuring a fall.
    /// It is set at Start and on death and cleared on respawn.
    /// </summary>
    public bool _isGrOk, _flip;

    [HideInInspector]
    public Vector2 _runAxis;
    [HideInInspector]
    public bool _jumpAxis;
    /// <summary>
    /// _jumpingOk stops one held touch jump from firing more than once; JumpActive clears it when
    /// _jumping flips off.
    /// </summary>
    public bool _jumping, _jumpingOk;

    public bool _runInput, _androidOFF;

    private AD_Manager _admanager;

    private void Start()
    {
        _androidOFF = FindObjectOfType<MenuGlav>()._androiOff;

        _audSpeed = AudioWalkSpeed;
        _CurentSpeed = walkspeed;

        _controller = GetComponent<CharacterController>();
        // The height is read before any crouch can change it.
        oldHeight = _controller.height;

        // The crouched center sits at half the crouched height, so the capsule's base stays at the
        // same level. With newHeight 0.7 the center is at y 0.35.
        CentrVectorNew = new Vector3(0, newHeight / 2, 0);
        CentrVectorOld = _controller.center;

        m_Camera = Camera.main;
        _camanim = m_Camera.GetComponent<Animator>();

        a_Source = GetComponent<AudioSource>();
        a_Source.Stop();

        m_OriginalCameraPosition = m_Camera.transform.localPosition;
        _camfps = GetComponent<CameraFPS>();

        _menu = GameObject.Find("All MENU").GetComponent<MenuGlav>();

        _camanim.SetBool("Camfield", false);

        EndYPos = transform.position.y;
        StartYPos = transform.position.y;
        _playerdead = false;
        _flip = true;

        _admanager = FindObjectOfType<AD_Manager>();
    }
    void Update()
    {
        PROVPleerDead = _playerdead;

        if (!_playerdead)
        {
            MovePlayer();
            Runforces();
            PlayerDoun();
        }
    }

    private void MovePlayer()
    {
        if (_androidOFF)
        {
            // This setting chooses C instead of Left Control as the crouch key. On touch,
            // _crouchplayer is left to CrouchActiv.
            if (AllScore._сrouCtr)
            {
                _crouchplayer = Input.GetKey(KeyCode.C);
            }
            else
            {
                _crouchplayer = Input.GetKey(KeyCode.LeftControl);
            }
        }
        if (_controller.isGrounded == true)
        {
            if (_androidOFF)
            {
                moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            }
            else
            {
                moveDirection = new Vector3(_runAxis.x, 0, _runAxis.y);
            }

            // Input is in local space. Converting it makes forward follow the yaw that CameraFPS
            // applies to this same transform.
            moveDirection = transform.TransformDirection(moveDirection);
            // moveDirection is rebuilt only while grounded. In the air the horizontal velocity
            // stays as it was at takeoff, and only y changes, through gravity.
            moveDirection *= _CurentSpeed;

            tmfall = 0;
            if (_menu._androiOff)
            {
                if (Input.GetButtonDown("Jump"))
                {

                    moveDirection.y = jumpSpeed;

                }
            }
            else
            {
                if (_jumping == true && _jumpingOk == false)
                {
                    moveDirection.y = jumpSpeed;
                    _jumpingOk = true;
                }
            }

            // A step plays when t is 0; t then counts up and wraps to 0 after _audSpeed. Walking
            // at 0.65 gives a step roughly every 0.65 s, running at 0.35 a faster rhythm.
            if (_controller.velocity.magnitude > 1)
            {
                if (t == 0)
                {
                    StepSaund();
                }
                t += Time.deltaTime;
                if (t > _audSpeed)
                {
                    t = 0;

                }
            }
        }
        if (_crouchplayer)
        {
            CrouchOn();
        }
        else
        {
            if (ssit == true)
            {
                // The player stands up only if nothing on _mask lies within the standing height
                // above the origin; otherwise they stay crouched under the obstacle.
                if (Physics.Raycast(transform.position, Vector3.up, oldHeight, _mask) == false)
                {
                    CrouchOf();
                }
            }
        }
        if (ssit == false)
        {
            // Eases the camera back to its standing local position; while crouched, CrouchOn eases
            // it down instead.
            m_Camera.transform.localPosition = Vector3.Slerp(m_Camera.transform.localPosition, m_OriginalCameraPosition, speedcrouch * Time.deltaTime);
        }

        // Gravity is applied even when grounded, so grounded frames still push the controller down
        // by gravity times deltaTime. Airborne frames keep adding to the downward speed.
        moveDirection.y -= gravity * Time.deltaTime;
        // Move is skipped while the controller is disabled, for example after OffPL.
        if (_controller.enabled == true)
        {
            _controller.Move(moveDirection * Time.deltaTime);
        }
    }

    private void PlayerDoun()
    {
        // Airborne tracking starts only once the first grounded frame has cleared _flip.
        if (_flip == false)
        {
            if (_controller.isGrounded == false)
            {
                tmfall += Time.deltaTime;
                // More than 6 seconds spent continuously in the air kills the player.
                if (tmfall > 6)
                {
                    DeadPlayer();
                }
                // StartYPos ratchets upward while rising, so after a jump it holds the peak
                // height.
                if (transform.position.y > StartYPos)
                {
                    _firstcall = true;
                }

                if (_firstcall == true)
                {
                    StartYPos = transform.position.y;
                    _firstcall = false;
                }


                EndYPos = transform.position.y;

            }
        }


        if (_controller.isGrounded == true)
        {
            if (_flip == true)
            {
                EndYPos = transform.position.y;
                StartYPos = transform.position.y;
                _flip = false;
            }
            tmfall = 0;
            EndYPos = transform.position.y;
            // For example, a peak of 10 and a landing at 5 is a drop of 5, which exceeds the
            // default DamegHold of 4 and is fatal. A 3-unit drop is not.
            if (StartYPos - EndYPos > DamegHold)
            {
                DeadPlayer();
                _firstcall = true;
            }
            // Reset every grounded frame, so only the current airborne span is measured.
            StartYPos = transform.position.y;

        }
    }

    void StepSaund()
    {
        if (!ssit)
        {
            // Index 0 is skipped, and the clip just played is swapped into slot 0, so two steps in
            // a row never use the same clip.
            int n = Random.Range(1, a_clipsStep.Length);
            a_Source.clip = a_clipsStep[n];
            a_Source.PlayOneShot(a_Source.clip, 0.03f);
            a_clipsStep[n] = a_clipsStep[0];
            a_clipsStep[0] = a_Source.clip;
        }


    }

    private void Runforces()
    {
        // Left Shift works on any platform; on touch, RunActive toggles _runInput.
        if (Input.GetKey(KeyCode.LeftShift) || _runInput)
        {
            _CurentSpeed = RunSpeed;
            _audSpeed = AudioRunSpeed;
        }
        else
        {
            _CurentSpeed = walkspeed;
            _audSpeed = AudioWalkSpeed;
        }
    }

    void CrouchOn()
    {
        _controller.height = newHeight;
        _controller.center = CentrVectorNew;
        // The camera target keeps its standing x and z and drops to newHeight in local y.
        Vector3 newPos = new Vector3(m_OriginalCameraPosition.x, newHeight, m_OriginalCameraPosition.z);

        m_Camera.transform.localPosition = Vector3.Slerp(m_Camera.transform.localPosition, newPos, speedcrouch * Time.deltaTime);

        ssit = true;
    }
    void CrouchOf()
    {
        _controller.center = CentrVectorOld;
        _controller.height = oldHeight;
        ssit = false;
    }
    /// <summary>
    /// The _playerdead guard makes one death count once. Even if the fall check and the airborne
    /// timeout both fire, health drops by only one.
    /// </summary>
    public void DeadPlayer()
    {
        if (!_playerdead)
        {
            _playerdead = true;
            _flip = true;
            OffPL();
            AllScore.CurentPlayerHelth--;

            a_Source.clip = _a_playerD;
            a_Source.PlayOneShot(a_Source.clip);

            _menu.FadeDarkOn();

            ZadanieEchLevelNewVar _admin = FindObjectOfType<ZadanieEchLevelNewVar>();
            if (_admin != null)
            {
                _admin.UPPlaer();
            }
            _admanager.Condition();
        }


    }
    /// <summary>
    /// Disables look and physics. Update's dead check already stops movement.
    /// </summary>
    public void OffPL()
    {
        if (_camfps != null)
        {
            _camfps.enabled = false;
        }
        if (_controller != null)
        {
            _controller.enabled = false;
        }
        if (_camanim != null)
        {
            _camanim.SetBool("Camfield", false);
        }
    }
    /// <summary>
    /// Does nothing unless the player is dead. Both fall heights are set to the saved position
    /// before the teleport, so the move is not measured as a fall. The position is set while the
    /// controller is still disabled, because an enabled CharacterController can overwrite a direct
    /// transform change.
    /// </summary>
    public void UpPlayer()
    {
        if (_playerdead)
        {
            StartYPos = AllScore._playerSavesPosition.y;
            EndYPos = AllScore._playerSavesPosition.y;
            transform.position = AllScore._playerSavesPosition;
            if (_camfps != null)
            {
                _camfps.enabled = true;
            }
            if (_controller != null)
            {
                _controller.enabled = true;
            }
            if (_camanim != null)
            {
                _camanim.SetBool("Camfield", false);

            }
            Camera.main.fieldOfView = 60;
            _flip = false;
            _playerdead = false;
            _menu.FadeDarkOff();
        }


    }

    /// <summary>
    /// On touch the keys never overwrite _crouchplayer, so this toggle holds until it is called
    /// again.
    /// </summary>
    public void CrouchActiv()
    {
        _crouchplayer = !_crouchplayer;
    }
    /// <summary>
    /// Each call flips _jumping. Flipping it off also clears _jumpingOk so that the next flip on
    /// can jump again.
    /// </summary>
    public void JumpActive()
    {
        _jumping = !_jumping;

        if (_jumping == false)
        {
            _jumpingOk = false;
        }
    }
    public void RunActive()
    {
        _runInput = !_runInput;
    }
}
