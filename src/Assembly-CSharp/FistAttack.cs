using UnityEngine;

public class FistAttack : MonoBehaviour
{
    public GameObject owner;
    public FistAttack()
    {
        
    } // constructor
    private void Start()
    {
        // called before first frame
    } // method Start

    private void Update()
    {

        // called once per frame
    } // method Update
} // class FistAttack
