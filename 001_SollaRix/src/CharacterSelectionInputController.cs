/*
 * Shows a rotatable preview of a player character in front of the camera. ShowCharacter
 * instantiates the character's runner prefab, strips its UnitController, and places it under a
 * shared pivot along a camera ray. The first OnEnable shows the first character in the collection,
 * and later ones only reactivate the pivot. While enabled, horizontal swipes spin the character;
 * OnDisable hides the pivot and stops listening.
 */
using Assets.Scripts.Client.Camera.SuperCamera;
using SollaRix.Client.Camera;
using SollaRix.Client.Collections.Syncronized;
using UnityEngine;

public class CharacterSelectionInputController : MonoBehaviour {
    private bool _characterInstanced;
    private GameObject _characterPivotGameObject;
    private GameObject _characterGameObject;

    private string _characterName;
    private SuperCamera _camera;
    private Transform _cameraTransform;

    private void Awake() {
        // A second instance logs an error but keeps running, while Instance still points at the
        // first.
        if (Instance == null) {
            Instance = this;
        } else {
            Debug.LogError("Duplicate CharacterSelectionInputController in scene", gameObject);
        }
    }

    public static CharacterSelectionInputController Instance {
        get; 
        private set;
    }

    private System.Collections.IEnumerator Start() {
        yield return new WaitForEndOfFrame();
        _camera = CameraController.Camera;
        _cameraTransform = _camera.transform;
    }

    private void OnEnable() {
        EasyTouch.On_Swipe += OnSwipe;
        if (!_characterInstanced) {
            SyncAssetCollection collection = SyncAssetCollections.Characters;
            SyncAsset syncAsset = collection.First;
            ShowCharacter(syncAsset.Type);
            _characterInstanced = true;
        } else {
            _characterPivotGameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Turns by minus half the horizontal swipe, in degrees: a swipe of 100 to the right gives -50.
    /// </summary>
    private void OnSwipe(Gesture gesture) {
        Vector3 delta = gesture.swipeVector;

        _characterGameObject.transform.Rotate(transform.up, -delta.x / 2);
    }

    private void OnDisable() {
        EasyTouch.On_Swipe -= OnSwipe;
        if (_characterPivotGameObject != null) {
            _characterPivotGameObject.SetActive(false);
        }
    }

    public string CharacterName {
        get { return _characterName; }
    }

    public void ShowCharacter(string characterName) {
        if (!SyncAssetCollections.Characters.Contains(characterName)) {
            Debug.LogError("Character prefab not found: " + characterName);
            return;
        }

        SyncAsset syncAsset = SyncAssetCollections.Characters.GetItem(characterName);
        GameObject characterPrefab = syncAsset.RunnerPrefab;
        GameObject character = (GameObject)GameObject.Instantiate(characterPrefab);

        SollaRix.Client.UnitController unitController = character.GetComponent<SollaRix.Client.UnitController>();
        if (unitController != null) {
            Destroy(unitController);
        }

        if (_characterPivotGameObject == null) {
            _characterPivotGameObject = new GameObject("Character pivot");
        }

        // OnEnable runs before Start, so on the first show the camera cached in Start is not yet
        // set and is fetched here.
        if (_camera == null) {
            _camera = CameraController.Camera;
        }

        if (_cameraTransform == null) {
            _cameraTransform = CameraController.CamTransform;
        }

        if (_characterGameObject != null) {
            // Deactivating first hides the old character at once, because Destroy only removes it
            // at the end of the frame.
            _characterGameObject.SetActive(false);
            GameObject.Destroy(_characterGameObject);
        }

        int screenHeight = Screen.height;
        int screenWidth = Screen.width;

        Vector2 touchPoint = new Vector2();
        // The point is at the horizontal centre, a quarter of the way up from the bottom edge: on
        // a 1920x1080 screen, (960, 270).
        touchPoint.x = screenWidth / 2f;
        touchPoint.y = screenHeight / 4f;

        Vector3 direction = _cameraTransform.forward;
        Ray ray = _camera.ActiveCamera.ScreenPointToRay(touchPoint);

        // The pivot sits 5 units along the ray from the camera through that point.
        _characterPivotGameObject.transform.position = ray.GetPoint(5);

        character.transform.parent = _characterPivotGameObject.transform;
        character.transform.localPosition = Vector3.zero;
        // Setting the character's forward opposite the camera's forward makes it face the camera,
        // upright relative to the camera's up.
        character.transform.rotation = Quaternion.LookRotation(-direction, _cameraTransform.up);

        _characterGameObject = character;
        _characterName = characterName;
        _characterInstanced = true;
    }
}
