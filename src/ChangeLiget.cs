/*
 * Blinks a light by swapping one material's main texture between two textures, first after 1 s and
 * then every time seconds.
 */
using System.Security.Policy;
using UnityEngine;

public class ChangeLiget : MonoBehaviour
{
    public Material lightMaterial;

    public Texture texture1;
    public Texture texture2;

    bool isPic1 = false;
    public float time = 1.0f;
    // Start is called before the first frame update
    void Start()
    {
        // time is read only here, so changing it later leaves the repeat rate unchanged.
        InvokeRepeating("ChangeTexture",1.0f,time);
    }
    void ChangeTexture()
    {

        if (isPic1)
        {

            lightMaterial.SetTexture("_MainTex", texture1);
            isPic1 = false;

        }
        else
        {
            lightMaterial.SetTexture("_MainTex", texture2);
            isPic1 = true;
        }

        
    }
}
