using System;
using ZoneLoadsLib;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// The project's user information: owner, date, description and the title blocks of the
    /// loads, systems and plants reports.
    /// </summary>
    public class UserInformationForm : EditDataForm
    {
        private UserInformation userinfo;

        public UserInformationForm()
        {
            Text = "User Information";
            Name = "UserInformationForm";
        }

        public void SetData(UserInformation inuserinfo)
        {
            userinfo = inuserinfo;
            fields.AddObject(userinfo, "", "User Information");
        }

        public UserInformation GetData()
        {
            return userinfo;
        }
    }
}
