/// <summary>
/// Input and page state of the main form: which page-3 and page-4 values hold a number, the state
/// of the details and settings pages. Set by the form's change handlers, read by its checks.
/// </summary>
internal sealed class AlarmQueue
{
    private bool hasTankName, hasTankType, hasCoatingMaterial, hasShape, hasLength, hasDiameter, hasWidth, hasHeight;
    private bool hasFillHeight, hasBottomKind, hasBottomDiameter, hasBottomLowerDiameter, hasBottomDepth;
    private bool hasPipeMaterial, hasPipeDiameter, hasPipeLength, hasMainVolume, hasExtraVolume;
    private bool hasHoseDiameter, hasHoseLength, hasUpperDiameter, hasUpperHeight, hasMiddleHeight, hasLowerDiameter, hasConeHeight, hasBaseOffset;
    private bool indicatorOk, newRecord, loaded;
    private bool phoneValid = true, pageCountValid = true, textValid = true, logoChanged, dataPathChanged;
    private int pageIndex = 1;
    private bool[] changedFlags;
    private string[] imagePaths, captions;
    private string logoPath = string.Empty, dataPath = string.Empty, text = string.Empty;

    internal bool HasTankName() { return this.hasTankName; }
    internal void SetHasTankName(bool value) { this.hasTankName = value; }

    // No line sets it; the tank data is always checked.
    internal bool RequiresTankData() { return true; }

    internal bool HasTankType() { return this.hasTankType; }
    internal void SetHasTankType(bool value) { this.hasTankType = value; }
    internal bool HasCoatingMaterial() { return this.hasCoatingMaterial; }
    internal void SetHasCoatingMaterial(bool value) { this.hasCoatingMaterial = value; }
    internal bool HasShape() { return this.hasShape; }
    internal void SetHasShape(bool value) { this.hasShape = value; }
    internal bool HasLength() { return this.hasLength; }
    internal void SetHasLength(bool value) { this.hasLength = value; }
    internal bool HasDiameter() { return this.hasDiameter; }
    internal void SetHasDiameter(bool value) { this.hasDiameter = value; }
    internal bool HasWidth() { return this.hasWidth; }
    internal void SetHasWidth(bool value) { this.hasWidth = value; }
    internal bool HasHeight() { return this.hasHeight; }
    internal void SetHasHeight(bool value) { this.hasHeight = value; }
    internal bool HasFillHeight() { return this.hasFillHeight; }
    internal void SetHasFillHeight(bool value) { this.hasFillHeight = value; }
    internal bool HasBottomKind() { return this.hasBottomKind; }
    internal void SetHasBottomKind(bool value) { this.hasBottomKind = value; }
    internal bool HasBottomDiameter() { return this.hasBottomDiameter; }
    internal void SetHasBottomDiameter(bool value) { this.hasBottomDiameter = value; }
    internal bool HasBottomLowerDiameter() { return this.hasBottomLowerDiameter; }
    internal void SetHasBottomLowerDiameter(bool value) { this.hasBottomLowerDiameter = value; }
    internal bool HasBottomDepth() { return this.hasBottomDepth; }
    internal void SetHasBottomDepth(bool value) { this.hasBottomDepth = value; }
    internal bool HasPipeMaterial() { return this.hasPipeMaterial; }
    internal void SetHasPipeMaterial(bool value) { this.hasPipeMaterial = value; }
    internal bool HasPipeDiameter() { return this.hasPipeDiameter; }
    internal void SetHasPipeDiameter(bool value) { this.hasPipeDiameter = value; }
    internal bool HasPipeLength() { return this.hasPipeLength; }
    internal void SetHasPipeLength(bool value) { this.hasPipeLength = value; }
    internal bool HasMainVolume() { return this.hasMainVolume; }
    internal void SetHasMainVolume(bool value) { this.hasMainVolume = value; }
    internal bool HasExtraVolume() { return this.hasExtraVolume; }
    internal void SetHasExtraVolume(bool value) { this.hasExtraVolume = value; }

    // Page-4 inputs.
    internal bool HasHoseDiameter() { return this.hasHoseDiameter; }
    internal void SetHasHoseDiameter(bool value) { this.hasHoseDiameter = value; }
    internal bool HasHoseLength() { return this.hasHoseLength; }
    internal void SetHasHoseLength(bool value) { this.hasHoseLength = value; }
    internal bool HasUpperDiameter() { return this.hasUpperDiameter; }
    internal void SetHasUpperDiameter(bool value) { this.hasUpperDiameter = value; }
    internal bool HasUpperHeight() { return this.hasUpperHeight; }
    internal void SetHasUpperHeight(bool value) { this.hasUpperHeight = value; }
    internal bool HasMiddleHeight() { return this.hasMiddleHeight; }
    internal void SetHasMiddleHeight(bool value) { this.hasMiddleHeight = value; }
    internal bool HasLowerDiameter() { return this.hasLowerDiameter; }
    internal void SetHasLowerDiameter(bool value) { this.hasLowerDiameter = value; }
    internal bool HasConeHeight() { return this.hasConeHeight; }
    internal void SetHasConeHeight(bool value) { this.hasConeHeight = value; }
    internal bool HasBaseOffset() { return this.hasBaseOffset; }
    internal void SetHasBaseOffset(bool value) { this.hasBaseOffset = value; }

    // The flow indicator shows its OK state.
    internal bool IsFlowIndicatorOk() { return this.indicatorOk; }
    internal void SetFlowIndicatorOk(bool value) { this.indicatorOk = value; }

    // Only new records come from a run, so a new record is also the one saved with its chart.
    internal bool IsNewRecord() { return this.newRecord; }
    internal bool HasChart() { return this.newRecord; }
    internal void SetNewRecord(bool value) { this.newRecord = value; }

    // No line sets them; the selectors' values are always written.
    internal bool IsComponentEditable() { return true; }
    internal bool IsChannelEditable() { return true; }

    internal int GetPageIndex() { return this.pageIndex; }
    internal void SetPageIndex(int value) { this.pageIndex = value; }

    // One array of four "slot changed" flags under two names.
    internal void SetFlags(bool[] value) { this.changedFlags = value; }
    internal bool[] GetChangedFlags() { return this.changedFlags; }
    internal string[] GetImagePaths() { return this.imagePaths; }
    internal void SetImagePaths(string[] value) { this.imagePaths = value; }
    internal string[] GetCaptions() { return this.captions; }
    internal void SetCaptions(string[] value) { this.captions = value; }

    internal bool IsPhoneValid() { return this.phoneValid; }
    internal void SetPhoneValid(bool value) { this.phoneValid = value; }
    internal bool IsPageCountValid() { return this.pageCountValid; }
    internal void SetPageCountValid(bool value) { this.pageCountValid = value; }
    internal bool IsTextValid() { return this.textValid; }
    internal void SetTextValid(bool value) { this.textValid = value; }
    internal bool IsLogoChanged() { return this.logoChanged; }
    internal void SetLogoChanged(bool value) { this.logoChanged = value; }
    internal string GetLogoPath() { return this.logoPath; }
    internal void SetLogoPath(string value) { this.logoPath = value; }
    internal string GetDataPath() { return this.dataPath; }
    internal void SetDataPath(string value) { this.dataPath = value; }
    internal bool IsDataPathChanged() { return this.dataPathChanged; }
    internal void SetDataPathChanged(bool value) { this.dataPathChanged = value; }

    internal string GetText() { return this.text; }
    internal void SetText(string value) { this.text = value; }
    internal void SetLoaded(bool value) { this.loaded = value; }
}
