using System;
using System.Windows;
using Microsoft.Win32;

namespace PrilaVik
{
    class RegistryManager
    {
        RegistryKey m_Regkey;

        public void initializeApplicationRegistries()
        {
            using (RegistryKey software = Registry.CurrentUser.OpenSubKey( "SOFTWARE", true ))
                m_Regkey = software.CreateSubKey( Define.ApplicationRegistryPath );
        }
        /// \brief with string value
        /// sets a registry key for a specified value name and a string value. 
        public void SetValue( String name, String value )
        {
            m_Regkey.SetValue( name, value );
        }
        /// \brief with int value
        /// sets a registry key for a specified value name and a 32-bit binary number value.
        public void SetValue( String name, int value )
        {
            m_Regkey.SetValue( name, value, RegistryValueKind.DWord );
        }
        public void SetValue( String name, bool value )
        {
            m_Regkey.SetValue( name, value, RegistryValueKind.DWord );
        }
        public void SetValue( String name, Object value )
        {
            m_Regkey.SetValue( name, value );
        }
        /// \brief with object value and datatype
        /// sets a registry key with specified type and value.
        public void SetValue( String name, Object value, RegistryValueKind valueKind )
        {
            m_Regkey.SetValue( name, value, valueKind );
        }
        public Object GetValue( String name )
        {
            return m_Regkey.GetValue( name );
        }
        
    }
}
