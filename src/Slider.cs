/*
 * Runs a power meter whose value bounces between 0 and 10 at a random speed. It is shown as a
 * vertical slider once on is set. A click turns the current value into jumppoo.force1, activates
 * strt1, hides the slider and poo, and enables camera following. The GUI is scaled from an 800x480
 * layout.
 */
using UnityEngine;

public class Slider : MonoBehaviour
{
    public static bool started, on;

    float vSliderValue; // числовое состояние вертикального слайдера 

    bool falling;

    int speed;

    public float anmtm;

    public GameObject strt1, slider, poo;

    public GUISkin ski;

    Vector2 screen;

void Start()
{
        screen.x = 800;
        screen.y = 480;

        // strt1 stays hidden until Force activates it.
        strt1.active = false;
    
        Camera.main.GetComponent<SmoothFollow>().enabled = false;  

        // Static fields keep their values across scene loads, so both flags are reset here.
        on = false;

        started = false;
}

void Update ()
{
    // on becomes true only after anmtm reaches 3.7, which counts up only while started is set.
    if (Input.GetMouseButtonDown(0) && on)
    {
        // Force reads the value before this frame's step below changes it.
        Force ();

        poo.active = false;

        Camera.main.GetComponent<SmoothFollow>().enabled = true;

        slider.active = false;
    }

    // falling is false while the value rises and true while it falls.
    if (vSliderValue < 10.0f && falling == false)
    {
        vSliderValue += Time.deltaTime * speed;
    }

    else if (vSliderValue > 0.0f && falling)
    {
        vSliderValue -= Time.deltaTime * speed;     
    }

    // A step can overshoot: with speed 29 and a 0.02 s frame, 9.8 becomes 10.38. Likewise the
    // value can dip below 0.
    if (vSliderValue >= 9.99f)
    {
        falling = true;

        speed = Random.Range(2, 30);
    }

    // At start both vSliderValue and speed are 0, so this branch picks the first speed. Integer
    // Random.Range excludes the top, giving 2 to 29 units per second.
    if (vSliderValue <= 0.0f)
    {
        falling = false;

        speed = Random.Range(2, 30);
    }

    if(started)
    {
        anmtm += Time.deltaTime;
    }

    if(anmtm >= 3.7f)
    {
        on = true;
    }
}

void OnGUI()
{
    Resize();

    GUI.skin = ski;

    if(on)
    vSliderValue = GUI.VerticalSlider(new Rect(25, 25, 20, screen.y - 50), vSliderValue, 10.0F, 0.0F);

    // Resets the global matrix so the scale does not carry into other scripts' GUI drawing.
    GUI.matrix = Matrix4x4.identity;
}

void Force()
{
      // Convert.ToInt32 rounds to nearest with ties to even, so 9.6 gives case 10 and 2.5 gives
      // case 2. An overshoot to -0.6 rounds to -1 and lands in default. Forces are not linear: 2
      // maps to 20, 1 to 10 and 0 to 5.
      switch (System.Convert.ToInt32(vSliderValue)) 
          {
                case(10):
                    strt1.active = true;
                    jumppoo.force1 = 120;            
                break;  
                    case(9):
                    strt1.active = true;
                    jumppoo.force1 = 100;            
                break;
                    case(8):
                    strt1.active = true;
                    jumppoo.force1 = 90;            
                break;
                    case(7):
                    strt1.active = true;
                    jumppoo.force1 = 80;            
                break;
                    case(6):
                    strt1.active = true;
                    jumppoo.force1 = 70;            
                break;
                    case(5):
                    strt1.active = true;
                    jumppoo.force1 = 60;            
                break;
                    case(4):
                    strt1.active = true;
                    jumppoo.force1 = 50;            
                break;
                    case(3):
                    strt1.active = true;
                    jumppoo.force1 = 40;            
                break;
                    case(2):
                    strt1.active = true;
                    jumppoo.force1 = 20;            
                break;
                    case(1):
                    strt1.active = true;
                    jumppoo.force1 = 10;            
                break;
                    case(0):
                    strt1.active = true;
                    jumppoo.force1 = 5;            
                break;
                    default:
                    strt1.active = true;
                    jumppoo.force1 = 5;
                break;
            }
}

void Resize()
{
   // Same scaling as Gui but from 800x480; a 1600x960 screen doubles every rect.
   Vector2 scale = new Vector2(Screen.width / screen.x, Screen.height / screen.y);

   Matrix4x4 matrix = Matrix4x4.identity;

   matrix.SetTRS(new Vector3(1, 1, 1), Quaternion.identity, new Vector3(scale.x, scale.y, 1f));

   GUI.matrix = matrix;
}
}
