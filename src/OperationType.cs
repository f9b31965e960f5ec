/*
 * Operation, operand and one-shot flag, read and cleared by the player's trigger.
 */
using UnityEngine;

public class OperationType : MonoBehaviour {
    public type_operation type;
    public int number;
    public bool active;
    public OperationType other_collider;

	void Start () {
        active = true;
	}
	
}
