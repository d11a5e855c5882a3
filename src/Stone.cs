/*
 * An empty behaviour: it holds no data and runs no code.
 */
using UnityEngine;

public class Stone : MonoBehaviour {
}
