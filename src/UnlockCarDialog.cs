/// <summary>
/// The car unlock dialog; this code never shows it, so hiding it has nothing to do.
/// </summary>
public class UnlockCarDialog {
	public void Hide() {
	}
}
