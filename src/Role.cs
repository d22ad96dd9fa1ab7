using UnityEngine;

/// <summary>
/// The running role: its item-pickup collider and its movement.
/// </summary>
public class Role : MonoBehaviour
{
    public Collider GetItemBox;
    public AnimController AnimController;
}
