/*
 * Runs the ten-level farm campaign, tracking progress in PlayerPrefs rather than in fields. Start
 * picks the starting level from the "Continue" choice and the saved slot. Each frame, Update reads
 * "currentLevel" and opens that level's briefing dialog once. It then polls the matching MissionN
 * method, which asks a per-level component (Misson, GradenFinish, Mission3, HarvestCherry) whether
 * the goal is met. On success it writes the next level and save slot and resets CountShowDialog.
 * Update also sets "GradenLevel" by level, and PlowEnvent reads it to decide which tool changes a
 * plot's texture.
 */
using UnityEngine;
using UnityEngine.UI;
public class Level : MonoBehaviour
{
    [SerializeField]
    GameObject Dialog;
    [SerializeField]
    Text textDialog, txtLabel;
    [SerializeField]
    GameObject[] PointMisson;
    [SerializeField]
    GameObject cherry, Plow2;
    /// <summary>
    /// Completion sources polled by the MissionN methods. Level3 answers for three different levels
    /// (3, 5 and 7) through three separate getters.
    /// </summary>
    public Misson Level1;
    public GradenFinish Level2, Level4, Level6, Level9;
    public Mission3 Level3;
    public HarvestCherry Level7;
    bool mession1= true, mession2, mession3, mession4, mession5, mession6, mession7, mession8, mession9;
    /// <summary>
    /// 0 means the current level's briefing is still pending and 1 means it has been shown. Every
    /// MissionN sets it back to 0 when it advances, so the next level's dialog opens.
    /// </summary>
    int CountShowDialog;
    /// <summary>
    /// Indexed by level minus one, so level 1 uses Briefings[0] and level 10 uses Briefings[9];
    /// keep in step with Titles.
    /// </summary>
    string[] Briefings = {
                            "You just bought a small farm, now you will go around the farm by rickshaw. You must complete this mission to be able to continue the next mission.",
                            "A new beginning season, take control the tractor and connect to the plow. Then you control the tractor go to the small plots in front of the farm and start plowing, hoeing. You must complete this mission to be able to continue the next mission.",
                            "Control small truck, go to town and buy 50 kg of wheat, 30 kg of cabbage seed. You must complete this mission to be able to continue the next mission.",
                            "Seed is stored in the repository, you need to get seed, bring and sow them in the land before the farm. You must complete this mission to be able to continue the next mission.",
                            "You have a piece of land behind the farm, use it to grow vegetables and raise cattles. Go to town and buy 5 pigs, 500kg pig feed. Pigs will be released into the cage after it’s brought to farm. You must complete this mission to be able to continue the next mission.",
                            "It’s too hot, the plots need water. Please use the tractor and tools to carry water to irrigate your plots. You must complete this mission to be able to continue the next mission.",
                            "Your pig’s weight reached 100kg, they are ready for selling. Use small pickups, carry 5 pigs to town and sell them to traders. Then buy more 5 pigs, and bring back to the barn.You must complete this mission to be able to continue the next mission.",
                            "Farm ripe red cherry field is ready for harvest now. Control the harvesting truck, take all cherry, and pour into the farm yard. After harvesting, you take all cherry to town and sell to agricultural shopkeepers. Do not forget to buy additional cherry seed for the next crop. You must complete this mission to be able to continue the next mission.",
                            "You must use a plow to clean the whole of harvested areas.",
                            "After completing all missions, you have been able to become a real rancher. Well done!"
                       };
    /// <summary>
    /// Dialog titles, same indexing as Briefings.
    /// </summary>
    string[] Titles = {   "Visit the farm",
                            "Prepare the new season",
                            "Buy seed",
                            "Sow wheat",
                            "Buy cattle",
                            "Water",
                            "Sell pigs",
                            "Harvest cherry",
                            "Clean farm",
                            "Congratulations"};
    /// <summary>
    /// Sets "currentLevel" from the menu choice. For example, with Continue=1 and CurrentSave=4
    /// play resumes at level 4, while a CurrentSave of 0 or 1 gives level 1. Continue=0 also gives
    /// level 1. Any other Continue value leaves the stored currentLevel as it was.
    /// </summary>
    void Start()

    {
        if(PlayerPrefs.GetInt("Continue")==1)
        {
            if (PlayerPrefs.GetInt("CurrentSave") > 1)
            {
                PlayerPrefs.SetInt("currentLevel", PlayerPrefs.GetInt("CurrentSave"));
            }
            else
            {
                PlayerPrefs.SetInt("currentLevel", 1);
            }
        }
        else
        {
            if(PlayerPrefs.GetInt("Continue") == 0)
            {
                PlayerPrefs.SetInt("currentLevel", 1);
            }
        }
    }
    /// <summary>
    /// The level blocks are separate ifs, not else-ifs, and each re-reads PlayerPrefs. So when a
    /// MissionN call advances the level, the following block runs in the same frame and the next
    /// briefing appears at once.
    /// </summary>
    void Update()
    {
        if (PlayerPrefs.GetInt("currentLevel") == 1)
        {
            if (CountShowDialog == 0)
            {
                textDialog.text = Briefings[0];
                txtLabel.text = Titles[0];
                PointMisson[0].SetActive(true);
                Dialog.SetActive(true);
                // Called once per level, together with the briefing, because it sits inside the
                // CountShowDialog gate.
                GetComponent<AdsMode>().ShowVideo();
                CountShowDialog = 1;
            }
            Mission1();
        }
        if (PlayerPrefs.GetInt("currentLevel") == 2)
        {
            if (CountShowDialog == 0)
            {
                // GradenLevel 1 lets PlowEnvent accept the "Plow" tool. Later levels set 2
                // (seeders), 3 (irrigation) and 4 ("Plow2").
                PlayerPrefs.SetInt("GradenLevel" ,1);
                textDialog.text = Briefings[1];
                txtLabel.text= Titles[1];
                Dialog.SetActive(true);
                GetComponent<AdsMode>().ShowVideo();
                CountShowDialog = 1;
            }
            Mission2();
        }
        if (PlayerPrefs.GetInt("currentLevel") == 3)
        {
            Debug.Log("Vao nhiem vu 3");
            if (CountShowDialog == 0)
            {
                textDialog.text = Briefings[2];
                txtLabel.text = Titles[2];
                Dialog.SetActive(true);
                GetComponent<AdsMode>().ShowVideo();
                CountShowDialog = 1;
            }
            // Unlike levels 1, 5's briefing and 7, this marker is activated every frame, outside
            // the dialog gate.
            PointMisson[1].SetActive(true);
            this.Mission3();
        }
        if (PlayerPrefs.GetInt("currentLevel") == 4)
        {
            if (CountShowDialog == 0)
            {
                PlayerPrefs.SetInt("GradenLevel", 2);
                textDialog.text = Briefings[3];
                txtLabel.text = Titles[3];
                Dialog.SetActive(true);
                GetComponent<AdsMode>().ShowVideo();
                CountShowDialog = 1;
            }
            Mission4();
        }
        if (PlayerPrefs.GetInt("currentLevel") == 5)
        {
            if (CountShowDialog == 0)
            {
                textDialog.text = Briefings[4];
                txtLabel.text = Titles[4];
                Dialog.SetActive(true);
                GetComponent<AdsMode>().ShowVideo();
                CountShowDialog = 1;
            }
            PointMisson[2].SetActive(true);
            Mission5();
        }
        if (PlayerPrefs.GetInt("currentLevel") == 6)
        {
            if (CountShowDialog == 0)
            {
                textDialog.text = Briefings[5];
                txtLabel.text = Titles[5];
                Dialog.SetActive(true);
                GetComponent<AdsMode>().ShowVideo();
                CountShowDialog = 1;
            }
            Mission6();
        }
        if (PlayerPrefs.GetInt("currentLevel") == 7)
        {
            if (CountShowDialog == 0)
            {
                textDialog.text = Briefings[6];
                txtLabel.text = Titles[6];
                Dialog.SetActive(true);
                GetComponent<AdsMode>().ShowVideo();
                // PointMisson indices run 0 to 3 for levels 1, 3, 5 and 7, so the array needs at
                // least four entries.
                PointMisson[3].SetActive(true);
                CountShowDialog = 1;
            }
            // Level 7 (sell pigs) is checked by Mission8, and level 8 (cherries) by Mission7. The
            // method numbers are swapped relative to the level numbers.
            Mission8();
        }
        if (PlayerPrefs.GetInt("currentLevel") == 8)
        {
            if (CountShowDialog == 0)
            {
                PlayerPrefs.SetInt("GradenLevel", 3);
                textDialog.text = Briefings[7];
                txtLabel.text = Titles[7];
                Dialog.SetActive(true);
                GetComponent<AdsMode>().ShowVideo();
                // The cherry field object is shown only once level 8's briefing opens.
                cherry.SetActive(true);
                CountShowDialog = 1;
            }
            Mission7();
        }
        if (PlayerPrefs.GetInt("currentLevel") == 9)
        {
            if (CountShowDialog == 0)
            {
                PlayerPrefs.SetInt("GradenLevel", 4);
                textDialog.text = Briefings[8];
                txtLabel.text = Titles[8];
                Dialog.SetActive(true);
                GetComponent<AdsMode>().ShowVideo();
                Plow2.SetActive(true);
                CountShowDialog = 1;
            }
            Mission9();
        }
        // Final level: there is no mission check here, so the game stays on level 10 after its
        // briefing.
        if (PlayerPrefs.GetInt("currentLevel")==10)
        {
            if (CountShowDialog == 0) {
                textDialog.text = Briefings[9];
                txtLabel.text = Titles[9];
                Dialog.SetActive(true);
                GetComponent<AdsMode>().ShowVideo();
                CountShowDialog = 1;
            }
        }
    }
    /// <summary>
    /// Advances to level 2 when the Misson component reports its three points collected.
    /// GradenLevel 1 is also set again by level 2's briefing.
    /// </summary>
    public void Mission1()
    {
        if (Level1.GetKeyMission() == true)
        {
            PlayerPrefs.SetInt("currentLevel", 2);
            PlayerPrefs.SetInt("CurrentSave", 2);
            PlayerPrefs.SetInt("GradenLevel", 1);
            CountShowDialog = 0;
        }
    }
    public void Mission2()
    {
        // Logs the flag every frame while level 2 is active.
        Debug.Log(Level2.GetKeyMission2());
        if (Level2.GetKeyMission2() == true)
        {
            Debug.Log("key = true");
            PlayerPrefs.SetInt("currentLevel", 3);
            PlayerPrefs.SetInt("CurrentSave", 3);
            CountShowDialog = 0;
        }
    }
    /// <summary>
    /// Reads the first of Mission3's three flags; it becomes true only after the StartMisson3 then
    /// EndMission3 triggers.
    /// </summary>
    public void Mission3()
    {
        if(Level3.GetKeyMisson3()==true)
        {
            PlayerPrefs.SetInt("currentLevel", 4);
            PlayerPrefs.SetInt("CurrentSave", 4);
            CountShowDialog = 0;
        }
    }
    public void Mission4()
    {
        if (Level4.GetKeyMission4() == true)
        {
            PlayerPrefs.SetInt("currentLevel", 5);
            PlayerPrefs.SetInt("CurrentSave", 5);
            CountShowDialog = 0;
        }
    }
    /// <summary>
    /// Level 5 completion comes from Mission3's mission-5 flag, which is set when the boar is
    /// delivered.
    /// </summary>
    public void Mission5()
    {
        Debug.Log(Level3.GetKeyMiison5());
        if (Level3.GetKeyMiison5() == true)
        {
            PlayerPrefs.SetInt("currentLevel", 6);
            PlayerPrefs.SetInt("CurrentSave", 6);
            CountShowDialog = 0;
        }
    }
    public void Mission6()
    {
        if (Level6.GetKeyMission6() == true)
        {
            PlayerPrefs.SetInt("currentLevel", 7);
            PlayerPrefs.SetInt("CurrentSave", 7);
            CountShowDialog = 0;
        }
    }
    /// <summary>
    /// Finishing the cherry harvest jumps from level 8 straight to 9.
    /// </summary>
    public void Mission7()
    {
        if(Level7.GetKeyMission()==true)
        {
            PlayerPrefs.SetInt("currentLevel", 9);
            PlayerPrefs.SetInt("CurrentSave", 9);
            CountShowDialog = 0;
        }
    }
    /// <summary>
    /// Reads Mission3's mission-8 flag and moves level 7 on to level 8.
    /// </summary>
    public void Mission8()
    {
        if (Level3.GetkeyMisson8() == true)
        {
            PlayerPrefs.SetInt("currentLevel", 8);
            PlayerPrefs.SetInt("CurrentSave", 8);
            CountShowDialog = 0;
        }
    }
    public void Mission9()
    {
        if (Level9.GetkeyMission9() == true)
        {
            PlayerPrefs.SetInt("currentLevel", 10);
            // CurrentSave goes back to 1 rather than 10, so choosing Continue after finishing
            // starts again at level 1 through Start's logic.
            PlayerPrefs.SetInt("CurrentSave", 1);
            CountShowDialog = 0;
        }
    }
}
