public interface IToggleable {
  void SetEnabled(bool enabled);

  bool IsEnabled();

  void MarkDirty();

  void Reset();
}
