using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pets that run beside the role in the level.
/// </summary>
public class PetService : SingletonNoMono<PetService>
{
    private readonly List<GameObject> pets = new List<GameObject>();

    public void CreatPet(int id)
    {
        GameObject pet = Object.Instantiate(Resources.Load<GameObject>("Pet/" + id));
        pet.name = "Pet" + id;
        pets.Add(pet);
    }

    public void ClearAllPets()
    {
        foreach (GameObject pet in pets)
        {
            Object.Destroy(pet);
        }
        pets.Clear();
    }
}
