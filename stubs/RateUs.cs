// Stand-in for the rate-us prompt component: it does nothing here.
using UnityEngine;

public class RateUs : MonoBehaviour
{
}
