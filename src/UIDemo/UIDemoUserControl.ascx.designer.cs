namespace ClientOMUIActions.UIDemo {
    
    
    public partial class UIDemoUserControl {
    }
}
