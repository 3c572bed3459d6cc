namespace Wizard {
    /// <summary>
    /// Tipo de página dentro del asistente
    /// </summary>
    public enum WizardPageType {
        Begin,
        Normal,
        Action,
        End
    }
}
