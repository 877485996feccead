/// <summary>
/// Builds the state machine for an NPC's AI type. The integer is cast to AI_TYPE and matched
/// against the listed cases, each returning a new instance of its own CFSM subclass. Because the
/// CFSM constructor runs Init, the machine comes back with SetupState already called and its tick
/// timer started. ownerNPC is not set here, and message processing reads it, so the caller must
/// assign it before the first Update. An integer that matches no case yields null, so callers must
/// check the result before use. A new AI type needs both a new subclass and a case here.
/// </summary>
public class CFSMCreator
{
    public static CFSM CreateFSM(int nAIType)
    {
        switch ((AI_TYPE)nAIType)
        {
            case AI_TYPE.AI_TYPE_1001: return new CFSM_1001();
            case AI_TYPE.AI_TYPE_1002: return new CFSM_1002();
            case AI_TYPE.AI_TYPE_1003: return new CFSM_1003();
            case AI_TYPE.AI_TYPE_2001: return new CFSM_2001();
            case AI_TYPE.AI_TYPE_2002: return new CFSM_2002();
            case AI_TYPE.AI_TYPE_2003: return new CFSM_2003();
            case AI_TYPE.AI_TYPE_3001: return new CFSM_3001();
            case AI_TYPE.AI_TYPE_3002: return new CFSM_3002();
            case AI_TYPE.AI_TYPE_4001_PROB: return new CFSM_4001_Prob();
            case AI_TYPE.AI_TYPE_4002_TRIGGER: return new CFSM_4002_Trigger();
            case AI_TYPE.AI_TYPE_4003_TRIGGER: return new CFSM_4003_Trigger();
            case AI_TYPE.AI_TYPE_4004_PROB: return new CFSM_4004_Prob();
            case AI_TYPE.AI_TYPE_4005_TRIGGER: return new CFSM_4005_Trigger();
            case AI_TYPE.AI_TYPE_5001_SHOP: return new CFSM_5001_Shop();
            case AI_TYPE.AI_TYPE_5002_CHICK: return new CFSM_5002_Chick();
            case AI_TYPE.AI_TYPE_5003_CHICKEN: return new CFSM_5003_Chicken();
            case AI_TYPE.AI_TYPE_5101_MOVE: return new CFSM_5101_Move();

            case AI_TYPE.AI_TYPE_6001_MATEORA: return new CFSM_6001_Materoa();
         
            case AI_TYPE.AI_TYPE_6002_MATEORA: return new CFSM_6002_Materoa();

            case AI_TYPE.AI_TYPE_6011_LAMIA: return new CFSM_6011_Lamia();
            
            case AI_TYPE.AI_TYPE_6012_LAMIA: return new CFSM_6012_Lamia();

            case AI_TYPE.AI_TYPE_6013_LAMIA: return new CFSM_6013_Lamia();

            case AI_TYPE.AI_TYPE_6014_LAMIA: return new CFSM_6014_Lamia();

            case AI_TYPE.AI_TYPE_6015_LAMIA: return new CFSM_6015_Lamia();

            case AI_TYPE.AI_TYPE_6016_LAMIA: return new CFSM_6016_Lamia();

            case AI_TYPE.AI_TYPE_6017_LAMIA: return new CFSM_6017_Lamia();

            case AI_TYPE.AI_TYPE_6018_LAMIA: return new CFSM_6018_Lamia();
                
            case AI_TYPE.AI_TYPE_6019_LAMIA: return new CFSM_6019_Lamia();

            case AI_TYPE.AI_TYPE_6020_LAMIA: return new CFSM_6020_Lamia();

            case AI_TYPE.AI_TYPE_6021_LAMIA: return new CFSM_6021_Lamia();

            case AI_TYPE.AI_TYPE_6022_BRINDISH: return new CFSM_6022_Brindish();
                
            case AI_TYPE.AI_TYPE_6024_BRINDISH: return new CFSM_6024_Brindish();
              
        }
        return null;
    }
}
