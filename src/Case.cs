/*
 * A tile of the board whose figures come from one CaseStatistics entry in
 * ValueBase.CaseStatisticsList, chosen by UpdateRank. Awake calls the virtual InitCase, and
 * subclasses pass their rank. InitCase sizes upgradeList, then GetStatistics copies the base
 * values and calls UpgradeCase, which adds the bonuses of the active upgrades into the Total
 * fields and refreshes the GUI. RecupAll must run afterwards to link the case to its parent
 * objects. Buying or removing an upgrade with UpgradeCase(int) spends action points and updates
 * the visual through VisuelManagerScriptList[GridPosition]. The water-state methods zero some
 * totals until GetStatistics recomputes them.
 */
using UnityEngine;

public class Case : MonoBehaviour
{
    public ChangeSelector ChangeSelectorScript;
    public int GridPosition;
    public int UpdateRank;
    public LineManager LineManagerScript;
    public TypeCase montype;
    public string CaseName=string.Empty;
    
    public int Economy;
    public int Environment;
    public int WaterQualityChange;
    public int Cost;
    
    public int TotalEconomy;
    public int TotalEnvironment;
    public int TotalWaterQualityChange;
    public int TotalCost;
    public float TotalMaxWaterQuantityStocked;

    /// <summary>
    /// Flag i tells whether AvailableUpgrade[i] of the current rank is active. While the array is
    /// empty, InitCase treats the case as new and replaces it with one false flag per available
    /// upgrade.
    /// </summary>
    public bool[] upgradeList=new bool[0];
    /// <summary>
    /// For each upgrade index, this holds the indices that block it. A null table or a null entry
    /// means no restriction.
    /// </summary>
    public int[][] IncompatibleUpgradesList;

    /// <summary>
    /// Waterlack is set by WaterLack and cleared by WaterSufficiency. Watermuch is set by WaterMuch
    /// and cleared by WaterNormal.
    /// </summary>
    public bool Waterlack=false;
    public bool Watermuch=false;

    void Awake(){
        //initCase is called when script is attached to a gameObject
        InitCase();
    }

    /// <summary>
    /// Clears every flag in place. InitCase uses it right after allocating upgradeList.
    /// </summary>
    public void FillList(bool[] l){
        for (int i=0;i<l.Length;i++){
            l[i]=false;
        }
    }

    public void GetLineManager(){
        if (LineManagerScript == null){
            // The LineManager sits on the grandparent, while the parent carries PositionManager
            // and ChangeSelector. It is looked up only while the field is still null.
            LineManagerScript = transform.parent.parent.gameObject.GetComponent<LineManager>();
        }
    }

    public void GetPosition(){
        // GridPosition indexes LineManagerScript.VisuelManagerScriptList when an upgrade visual
        // changes.
        GridPosition=transform.parent.GetComponent<PositionManager>().Position;
    }
    //need to be called after building selector

    public void GetSelector(){
        // The selector receives the same upgradeList array, not a copy, so a flag changed on
        // either side is seen by both. The current rank is kept as oldUpdateRank.
        ChangeSelectorScript = transform.parent.GetComponent<ChangeSelector>();
        ChangeSelectorScript.CaseScript=this;
        ChangeSelectorScript.UpdateChoice=upgradeList;
        ChangeSelectorScript.oldUpdateRank=UpdateRank;   
    }

    /// <summary>
    /// Both the line manager and the position must be set before UpgradeCase(int) or
    /// UpgradeCaseFree, because those calls index VisuelManagerScriptList[GridPosition].
    /// </summary>
    public virtual void RecupAll(){
        GetLineManager();
        GetPosition();
        GetSelector();
        GetGUI();
    }

    public virtual void UpdateGUI(){
    }
    //Upgrade actualisation

    public virtual void UpgradeCase(){
        // Totals are rebuilt from the base values on every call, so repeated calls never stack
        // bonuses. For example, Economy 10 with active upgrades of EcoMod 3 and -1 gives
        // TotalEconomy 12.
        UpgradeModifications[] available = ValueBase.CaseStatisticsList[UpdateRank].AvailableUpgrade;
        int EcoBonus = 0;
        int EnvBonus = 0;
        int QBonus = 0;

        for (int i=0; i < upgradeList.Length; i++){
            if (upgradeList[i]){//if upgrade at pos i is on then :
                UpgradeModifications Up = available[i];

                //updating variables
                EcoBonus += Up.EcoMod;
                EnvBonus += Up.EnvMod;
                QBonus += Up.QualMod;
            }
        }
        TotalEconomy = Economy + EcoBonus;
        TotalEnvironment = Environment + EnvBonus;
        TotalWaterQualityChange = WaterQualityChange + QBonus;
        UpdateGUI();
    }

    /// <summary>
    /// Toggles one upgrade. An active upgrade is removed for half its CostMod. An inactive one is
    /// bought for its full CostMod, but only if no incompatible upgrade is active. When action
    /// points fall short, nothing changes.
    /// </summary>
    public virtual void UpgradeCase(int i){
        //Gestion des incompatibilités
        bool pass=true;
        bool revert=false;
        if (i >= upgradeList.Length){
            pass=false;
        } else {
            if(IncompatibleUpgradesList != null && IncompatibleUpgradesList[i]!=null){
                foreach(int j in IncompatibleUpgradesList[i]){
                    if(upgradeList[j]){
                       pass=false;
                    }
                }  
            }
            // An active upgrade is never bought twice. Instead, setting pass false and revert true
            // means the two branches below can never both run in one call.
            if (upgradeList[i]){
                pass=false;
                revert=true;
            }
        }
        CaseStatistics CS = ValueBase.CaseStatisticsList[UpdateRank];
        UpgradeModifications Up = CS.AvailableUpgrade[i];
        // Mathf.RoundToInt rounds halves to even. A CostMod of 5 gives a removal price of 2, and a
        // CostMod of 7 gives 4.
        if (revert && LineManagerScript.TotalManagerScript.ActionPoint >= Mathf.RoundToInt(Up.CostMod/2f)){//Price
            LineManagerScript.TotalManagerScript.ActionPoint-=Mathf.RoundToInt(Up.CostMod/2f);
            upgradeList[i]=false;
            LineManagerScript.VisuelManagerScriptList[GridPosition].ChangeUpgradeVisual(UpdateRank, upgradeList);
            UpgradeCase();
        }
        // LearningInfos runs only when an upgrade is bought, never when it is removed.
        if (pass && LineManagerScript.TotalManagerScript.ActionPoint >= Up.CostMod){//Price
            LearningInfos(Up);
            LineManagerScript.TotalManagerScript.ActionPoint-=Up.CostMod;
            upgradeList[i]=true;
            LineManagerScript.VisuelManagerScriptList[GridPosition].ChangeUpgradeVisual(UpdateRank, upgradeList);
            UpgradeCase();
        }
    }
    /// <summary>
    /// Applies upgrades with no action-point cost and no LearningInfos call. Indices past the end
    /// of the list are skipped. Incompatibility is checked against flags already set, including
    /// those set earlier in this loop, so order matters: with 1 and 2 incompatible, {1,2} turns on
    /// only 1.
    /// </summary>
    public virtual void UpgradeCaseFree(int[] upgrades){
        if (upgrades!=null && upgrades.Length>0){
            foreach(int j in upgrades){
                bool pass=true;
                if (j< upgradeList.Length){
                    if (IncompatibleUpgradesList != null && IncompatibleUpgradesList[j]!=null){
                        foreach(int k in IncompatibleUpgradesList[j]){
                            if (upgradeList[k]){
                                pass=false;
                            }
                        }          
                    }
                } else {
                    pass=false;
                }

                // The visual and the totals are refreshed after each accepted index, not once at
                // the end.
                if (pass){
                    upgradeList[j]=true;
                    LineManagerScript.VisuelManagerScriptList[GridPosition].ChangeUpgradeVisualFree(UpdateRank, upgradeList);
                    UpgradeCase();
                }
            }
        }
    }

    public void LearningInfos(UpgradeModifications u){
        // Names are matched exactly and with case sensitivity. Any other name triggers nothing.
        switch (u.UpgradeName)
        {
            case "protected zone":
                LineManagerScript.TotalManagerScript.LearningManagerScript.BuildProtectedZone();
                break;
            case "Valorisation":
                LineManagerScript.TotalManagerScript.LearningManagerScript.BuildValorisation();
                break;
                    case "meander":
                LineManagerScript.TotalManagerScript.LearningManagerScript.BuildMeander();
                break;
            case "HydroElectricity":
                LineManagerScript.TotalManagerScript.LearningManagerScript.BuildHydroElectricity();
                break;
            case "Amenaged River":
                LineManagerScript.TotalManagerScript.LearningManagerScript.BuildAmenagedRiver();
                break;
            case "Impacts reduction":
            LineManagerScript.TotalManagerScript.LearningManagerScript.BuildImpactsReductions();
                break;
            case "bio agriculture":
                LineManagerScript.TotalManagerScript.LearningManagerScript.BuildBioAgriculture();
                break;
            case "intensive agriculture":
                LineManagerScript.TotalManagerScript.LearningManagerScript.BuildIntensiveAgriculture();
                break;
            case "buffer strips":
                LineManagerScript.TotalManagerScript.LearningManagerScript.BuildBufferStrips();
                break;
            default:
                break;
        }
    }
    //Give all elements to information display for caseGround
    public virtual void GetGUI(){
        //Sans information
    }
    public virtual void GetStatistics(){
        // Reloads the base values and resets the totals, then reapplies the active upgrades.
        // Subclass overrides set their own fields before calling this one, because the virtual
        // UpgradeCase at the end reads them.
        CaseStatistics CS = ValueBase.CaseStatisticsList[UpdateRank];
        montype=CS.monType;
        CaseName = CS.caseName;

        Economy = CS.Eco;
        Environment = CS.Env;
        WaterQualityChange = CS.Qual;
        IncompatibleUpgradesList=CS.IncompatibleUpgradesList;

        TotalEconomy=Economy;
        TotalEnvironment=Environment;
        TotalWaterQualityChange=WaterQualityChange;
        UpgradeCase();
    }
    public virtual void WaterSufficiency(){
        Waterlack=false;
        GetStatistics();
    }
    /// <summary>
    /// Zeroes economy and quality change but keeps environment. WaterSufficiency undoes this by
    /// recomputing everything through GetStatistics.
    /// </summary>
    public virtual void WaterLack(float f){
        Waterlack=true;
        TotalEconomy=0;
        TotalWaterQualityChange=0;
        UpdateGUI();
    }
    /// <summary>
    /// Zeroes only economy. WaterNormal restores it through GetStatistics.
    /// </summary>
    public virtual void WaterMuch(){
        Watermuch=true;
        TotalEconomy=0;
        UpdateGUI();
    }

    public virtual void WaterNormal(){
        Watermuch=false;
        GetStatistics();
    }
    /// <summary>
    /// The base version does nothing, so a plain Case gets no statistics until a subclass or caller
    /// supplies a rank.
    /// </summary>
    public virtual void InitCase(){}
    public virtual void InitCase(int[] upgrades){
    } 
    /// <summary>
    /// An upgradeList that is already filled is kept as it is, so reinitialising at another rank
    /// keeps the earlier flags.
    /// </summary>
    public virtual void InitCase(int rank){
        UpdateRank=rank;
        //get rank number and all upgrade possibilities
        CaseStatistics CS = ValueBase.CaseStatisticsList[UpdateRank];
        //if first instanciation then list should be filled with 0
        if (upgradeList.Length==0){
            upgradeList=new bool[CS.AvailableUpgrade.Length];
            FillList(upgradeList);
        }

        //init All variables
        GetStatistics();
    }
    /// <summary>
    /// Listed indices are switched on with no cost or incompatibility check, and indices past the
    /// end are ignored. upgrades must not be null, because the foreach would throw.
    /// </summary>
    public virtual void InitCase(int rank, int[] upgrades){
        UpdateRank=rank;
        //get rank number and all upgrade possibilities
        CaseStatistics CS = ValueBase.CaseStatisticsList[UpdateRank];
        //if first instanciation then list should be filled with 0
        if (upgradeList.Length==0){
            upgradeList=new bool[CS.AvailableUpgrade.Length];
            FillList(upgradeList);
        }
        foreach(int j in upgrades){
            if (j<upgradeList.Length){
                upgradeList[j]=true;
            }
        }

        //init All variables
        GetStatistics();
    }
    /// <summary>
    /// WATER is 0, OTHER 1, HUMAN 2 and ZH 3.
    /// </summary>
    public enum TypeCase{WATER=0,OTHER,HUMAN,ZH};
}
