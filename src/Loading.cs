/*
 * Shows a splash bar while a coroutine waits one second and then loads scene index 2. The bar
 * fills at 100 percent per second and is clamped at full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Loading : MonoBehaviour
{
    
    [SerializeField]
    private Image process;
    private float M_Percent;
    void Start()
    {

    }
    void Awake()
    {
        StartCoroutine(Gaming());
    }
    IEnumerator Gaming()
    {
        yield return new WaitForSeconds(1f);
        Application.LoadLevel(2);
    }

    // Update is called once per frame
    void Update()
    {
        if (M_Percent >= 100)
        {
            return;
        }
        if (M_Percent < 100)
        {
            // For example, at 60 fps each frame adds about 1.67, so the bar is full after roughly
            // one second.
            M_Percent += Time.deltaTime * 100;
            process.fillAmount = M_Percent / 100;
        }
               
        // If scene 2 is already the loaded level, the bar snaps to full.
        if (Application.loadedLevel ==2)
        {
            M_Percent = 100;
            process.fillAmount = M_Percent / 100;
        }
        if(M_Percent>=100)
        {
            M_Percent = 100;
        }
    }
    void DisableLoading()
    {
 
    }
}
