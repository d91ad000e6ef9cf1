/// <summary>
/// The help controls; GamePlayScript listens to their button_k event.
/// </summary>
public class control_help {
	public event System.Action button_k;
}
