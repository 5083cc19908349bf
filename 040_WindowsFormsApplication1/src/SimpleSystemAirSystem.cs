using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Chooses the category of an air system (the template system type); GetData gives it.
    /// </summary>
    public class SimpleSystemAirSystem : EditDataForm
    {
        private int systemtype;

        public SimpleSystemAirSystem()
        {
            Text = "Air System Type";
            Name = "SimpleSystemAirSystem";
        }

        public void SetData(int insystemtype, bool convert)
        {
            systemtype = insystemtype;
            fields.AddValue("systemtype", "Air system type", typeof(int), () => systemtype, v => systemtype = (int)v);
        }

        public int GetData()
        {
            return systemtype;
        }
    }
}
