/// <summary>
/// Undo-stack step: Undo and Redo apply it; the flag records which side it is on.
/// </summary>
public interface IToggleable {
  void SetUndone(bool undone);

  bool IsUndone();

  void Undo();

  void Redo();
}
