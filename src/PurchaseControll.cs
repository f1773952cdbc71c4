using UnityEngine;

/// <summary>
/// Receives the billing SDK's paid answers and runs the reward method of the screen that asked.
/// </summary>
public class PurchaseControll : MonoBehaviour
{
	public GameOverControll GameOver;
	public MainGameControll MainGame;
	public PropertySceneControll PropertyScene;
	public ReWardControll ReWard;

	void OnEnable ()
	{
		EasySDK.OnPurchaseSuccess = Purchase_Success;
	}

	void Purchase_Success (string payCode)
	{
		switch (payCode) {
		case "PAYCODE_18YUAN": GameOver.SpendTenRMB (); break;
		case "YOUR_FEE_ID": MainGame.GetSkill (); break;
		// The revive goes to whichever tank is in play.
		case "PAYCODE_PLACEHOLDER": (FindObjectOfType (typeof(TankControll)) as TankControll).GetLive (); break;
		case "PAYCODE_03": PropertyScene.RMBGetSkill (); break;
		case "PAYCODE_09": case "PAYCODE_10": case "PAYCODE_11": PropertyScene.UPLevel (); break;
		case "PAYCODE_02": PropertyScene.HighTankClear (); break;
		case "PAYCODE_12": PropertyScene.MiddleTankClear (); break;
		case "PAYCODE_04": case "PAYCODE_12YUAN": PropertyScene.SpendTwelveRMB (); break;
		case "PAYCODE_05": case "PAYCODE_4YUAN": PropertyScene.SpendFourRMB (); break;
		case "PAYCODE_06": case "PAYCODE_6YUAN": PropertyScene.SpendSixRMB (); break;
		case "PAYCODE_8YUAN": ReWard.SpendEightRMB (); break;
		}
	}
}
