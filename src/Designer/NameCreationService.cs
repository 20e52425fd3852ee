namespace LORREVEX.Framework.Designer
{
    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;

    public class NameCreationService : INameCreationService
    {
        /// <summary>
        /// Builds the type name plus a number. With none of this type present, or none of them
        /// numbered, it returns Name1. If
        /// the lowest number found is above 1, it returns one below that; otherwise it returns one
        /// past the highest. Example: Button3 and Button5 give Button2; Button1 and Button4 give
        /// Button5. Gaps in between are never reused.
        /// </summary>
        string INameCreationService.CreateName(IContainer container, Type type)
        {
            if (container == null) return type.Name + "1";
            ComponentCollection components = container.Components;
            int minValue = Int32.MaxValue;
            int maxValue = Int32.MinValue;
            int count = 0;
            for (int i = 0; i < components.Count; i++)
            {
                Component compo = components[i] as Component;
                if (compo != null)
                {
                    if (compo.GetType() == type)
                    {
                        count++;
                        string siteName = compo.Site.Name;
                        if (siteName.StartsWith(type.Name))
                        {
                            try
                            {
                                // A suffix that is not an integer is traced and skipped, but the
                                // component still counts toward count.
                                int value = Int32.Parse(siteName.Substring(type.Name.Length));
                                if (value < minValue) minValue = value;
                                if (value > maxValue) maxValue = value;
                            }
                            catch (Exception e)
                            {
                                Trace.WriteLine(e.ToString());
                            }
                        }
                    }
                }
            }

            if (count == 0 || minValue == Int32.MaxValue) return type.Name + "1";
            if (minValue > 1)  return type.Name + (minValue - 1);
            return type.Name + (maxValue + 1);
        }

        bool INameCreationService.IsValidName(string name)
        {
            return true;
        }

        void INameCreationService.ValidateName(string name)
        {
        }
    }
}
