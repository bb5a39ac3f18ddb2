/*
 * Applies a car's saved look and handling from its GDECarData record, found by CarName, to the
 * body and wheel materials. Awake applies the saved choices once and registers for four
 * notifications whose names match the public methods. FreashPartyBusSurface uses the current
 * paint, image and wheel. The _Temp_ variants apply only the previewed wheel, paint colour or
 * image and write nothing back to the data.
 */
using UnityEngine;
using GameDataEditor;
public class PartyBus : MonoBehaviour
{
    public Material body;
    public Material wheel;
    public Material iamge;
    public GameObject[] borads;
    public GameObject[] boradHolders;
    public string CarName = "car1";
    public Transform lan;
    public GameObject nowConnetBody;
    public bool useTexcture;

    void Awake()
    {
        FreashPartyBusSurface();
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface_Temp_Wheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface_Temp_Color");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface_Temp_Image");
    }
    public void FreashPartyBusSurface()
    {
        GDECarData data;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out data);
        if (data != null)
        {
            Texture detailTex;
            // Without useTexcture, the body is tinted by the paint colour and uses the image as a
            // detail texture. With it, the paint's own texture becomes the body's main texture and
            // the image is not used.
            if (!useTexcture)
            {
                detailTex = (Texture)Resources.Load("CarTex/" + data.nowimage.resouce);
                body.SetColor("_Color", data.nowpaint.paintcolor);
                body.SetTexture("_Detail", detailTex);
                detailTex = (Texture)Resources.Load("CarTex/" + data.nowwheel.resouce);
                wheel.SetTexture("_MainTex", detailTex);
            }
            else
            {
                Debug.Log("use texture");
                detailTex = (Texture)Resources.Load("CarTex/" + data.nowpaint.resouce);
                body.SetTexture("_MainTex", detailTex);

                detailTex = (Texture)Resources.Load("CarTex/" + data.nowwheel.resouce);
                wheel.SetTexture("_MainTex", detailTex);
            }
            if (GetComponent<RCCCarControllerV2>() != null)
            {
                // Handling grows linearly with upgrade level: handl 20, handlAdd 5 and nowLevel 2
                // give a steer angle of 30, and maxspeed follows the same rule.
                GetComponent<RCCCarControllerV2>().steerAngle = data.handl + data.nowLevel * data.handlAdd;
                GetComponent<RCCCarControllerV2>().maxspeed = data.speed + data.nowLevel * data.speedAdd;
            }
        }
    }    
    public void FreashPartyBusSurface_Temp_Wheel()
    {
        GDECarData data;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out data);
        if (data != null)
        {
            Texture detailTex;
            detailTex = (Texture)Resources.Load("CarTex/" + data.tempwheel.resouce);
            wheel.SetTexture("_MainTex", detailTex);
        }
    }
    public void FreashPartyBusSurface_Temp_Color()
    {
        GDECarData data;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out data);
        if (data != null)
        {
            body.SetColor("_Color", data.temppaint.paintcolor);
        }
    }
    public void FreashPartyBusSurface_Temp_Image()
    {
        GDECarData data;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out data);
        if (data != null)
        {
            Texture detailTex;
            detailTex = (Texture)Resources.Load("CarTex/" + data.tempimage.resouce);
            // Picks the same texture slot that FreashPartyBusSurface uses for this mode.
            body.SetTexture(useTexcture ? "_MainTex" : "_Detail", detailTex);
        }
    }
}
