/*
 * Gates a trigger zone on a door key and a part count. When the player enters holding
 * InventDoorKeys.keys[_keyNamber] and at least _detalNeed parts, it plays a sound, starts a fade,
 * and then either teleports the player to _ExitPortalPoint or disables its own colliders.
 * Otherwise it shows the info canvas with whatever is missing, and OnTriggerExit hides it again.
 * GoPortal and DestrObg run on Invoke delays, so the fade starts before the move and the object is
 * deactivated later. Start must have cached the UI, player and Fading references before any
 * trigger fires.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ZonaDoorActivate : MonoBehaviour {

    //код ключа
    public int _detalNeed;
    public int _keyNamber;

    private Text _detalText;
    private Text _keyText;
    private Image _DetaleImage;//img 
    private Canvas _infCanvas;

    public Transform _ExitPortalPoint;
    public int _textIndex;//индекс текста РУС английский
    private GameObject _player;
    private Fading _faiding;

    //звуки
    public AudioClip _pClip;
    private AudioSource _asurse;
    public bool _destroyOn;//уничтожать объект
    [Tooltip("сохраняет игрока на точке выхода")]
    public bool saveExtPoint;

    private Collider[] _collder;

    // Use this for initialization
    void Start () {
        _detalText = GameObject.Find("InfDetalText").GetComponent<Text>();
        _keyText = GameObject.Find("InfKeyText").GetComponent<Text>();
        _DetaleImage = GameObject.Find("InfDetal_Imaj").GetComponent<Image>();
        _infCanvas = GameObject.Find("INFoCanvas").GetComponent<Canvas>();
        _player = GameObject.FindGameObjectWithTag("Player");
        _faiding = GameObject.Find("FadeImag").GetComponent<Fading>();

        _asurse = GetComponent<AudioSource>();

        _collder = GetComponents<Collider>();

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Player")//попал игрок в область
        {
            // _keyNamber indexes the keys array directly, so it must be within its range. Example:
            // _detalNeed 3 with 2 parts collected fails even when the key is held.
            if (InventDoorKeys.keys[_keyNamber] && AllScore._leveldetaleGet >= _detalNeed)//есть ключи
            {
                if (_ExitPortalPoint != null)//если есть портал
                {
                    // Skips the clip while the source is still playing, so repeated entries don't
                    // stack sounds.
                    if (_pClip != null && !_asurse.isPlaying)
                    {
                        _asurse.PlayOneShot(_pClip);
                    }
                    _faiding.FadeWstart(0.28f);

                    // The 0.3 s delay lets the 0.28 s fade begin before the player is moved.
                    Invoke("GoPortal", 0.3f);
                }
                else//если нет  просто фейд
                {
                    if (_pClip != null && !_asurse.isPlaying)
                    {
                        _asurse.PlayOneShot(_pClip);
                    }
                    _faiding.FadeWstart(0.28f);
                    // Disabling every collider on this object stops further trigger events, so
                    // this branch runs only once.
                    for (int i = 0; i < _collder.Length; i++)
                    {
                        _collder[i].enabled = false;
                    }
                    if (_destroyOn)
                    {
                        Invoke("DestrObg", 1.5f);
                    }
                }

            }
            else//нет ключей и блокировка
            {
                _infCanvas.enabled = true;

                if (AllScore._leveldetaleGet < _detalNeed)//нехватает Деталей
                {
                    _detalText.enabled = true;
                    _DetaleImage.enabled = true;
                    _detalText.text = "" + AllScore._leveldetaleGet + "/" + _detalNeed;
                }
                else
                {
                    _DetaleImage.enabled = false;
                    _detalText.enabled = false;
                }

                if (!InventDoorKeys.keys[_keyNamber])
                {
                    _keyText.enabled = true;
                    // _textIndex selects the message from Leng_select._langQestTextInfo.
                    _keyText.text = "" + Leng_select._langQestTextInfo[_textIndex];
                }
                else
                {
                    _keyText.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Hides all info elements for any collider that leaves, not only the player.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        _DetaleImage.enabled = false;
        _detalText.enabled = false;
        _keyText.enabled = false;
        _infCanvas.enabled = false;
    }

    void GoPortal()
    {
        _player.transform.position = _ExitPortalPoint.position;

        // SaveParametr runs after the move above, so it records the exit position.
        if (saveExtPoint)//сохранить на портале
        {
            SaveLoad _save = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
            _save.SaveParametr();

            AllScore._playerSavesPosition = _ExitPortalPoint.position;
        }
        if (_destroyOn)
        {
            Invoke("DestrObg", 2.5f);//уничтожить
        }
    }

    void DestrObg()
    {
        gameObject.SetActive(false);
    }
}
