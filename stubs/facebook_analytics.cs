// Stand-in for the Facebook analytics component: it does nothing here.
using UnityEngine;

public class facebook_analytics : MonoBehaviour
{
}
