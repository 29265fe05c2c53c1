using UnityEngine;

public class CharacterSelection : MonoBehaviour
{
    public Mesh[] TankMesh;

    // Start is called before the first frame update
    void Start()
    {
        ApplyTankSkin();
    }

    public void ApplyTankSkin()
    {
        // The saved index must be within TankMesh. When nothing has been saved it is 0.
        int n = PlayerPrefs.GetInt(Constants.SELECTED_TANK);
        this.GetComponent<MeshFilter>().mesh = TankMesh[n];
    }
}
