/*
 * Holds a button's row and column in a grid; the constructor sets both, and code outside the class
 * can only read them.
 */
using EnvironmentalControlApplication.ViewModels.Interfaces;

namespace EnvironmentalControlApplication.ViewModels
{
    public class ButtonPosition
    {
        public ButtonPosition(int buttonRow,int buttonColumn)
        {
            ButtonRow = buttonRow;
            ButtonColumn = buttonColumn;
        }

        public int ButtonRow { get;private set; }

        public int ButtonColumn { get; private set; }
        
    }
}
