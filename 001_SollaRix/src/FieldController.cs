using UnityEngine;

// ReSharper disable once CheckNamespace

public class FieldController : MonoBehaviour
{
    [SerializeField] private bool drawGizmos = false;
}
