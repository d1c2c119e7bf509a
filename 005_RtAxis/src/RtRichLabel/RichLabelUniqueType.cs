/*
 * An empty subclass of TUniqueTypeModifier with only a parameterless constructor.
 */
namespace RtRichLabel {
    
    public class RichLabelUniqueType : Borland.Delphi.TUniqueTypeModifier {
        public RichLabelUniqueType() : 
                base() {
        }
    }
}
