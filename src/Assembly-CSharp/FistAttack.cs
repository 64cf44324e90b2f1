using UnityEngine;

/// <summary>
/// Only carries an owner reference; it has no behaviour of its own.
/// </summary>
public class FistAttack : MonoBehaviour
{
    public GameObject owner;
    private void Start()
    {
        // called before first frame
    }

    private void Update()
    {

        // called once per frame
    }
}
