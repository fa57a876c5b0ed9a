using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Simple class used to send a reference to any object when <b>LANNOLOR.Generic.Add-In</b>
    /// component raises an event.
    /// </summary>
    /// <remarks>
    /// ObjectEventArgs class derives directly from the <see cref="System.EventArgs">EventArgs</see> class and implements it in a way to pass
    /// a reference to any object by the help of Object property. This property is also read-only 
    /// so listeners that subscribes to the event may not change his value.
    /// </remarks>
    /// <seealso cref="System.EventArgs">EventArgs Base Class</seealso>
    /// <seealso cref="LANNOLOR.Solutions.Generic.LoadEventArgs">LoadEventArgs Class</seealso>
    /// <example>
    /// Handle the event when a plugin registered an object.
    /// <code title="Example" description="Example showing how to handle the ObjectRegistered event with the ObjectEvent is raised." lang="CS">
    /// <![CDATA[
    ///		// in the entry point of the plugin, subscribe to the event handler
    /// 	GenericApplication.ObjectRegistered += new ObjectEventHandler(method1);
    ///
    /// 	// create an object event handler to handle the event when an object is registered
    /// 	private void method1(object sender, ObjectEventArgs e)
    /// 	{
    ///			// the object that was registered by a plugin is available in 'e.Object'.
    ///			// cast the object to its type ('list') and check if the list has been modified
    ///			List<string> list = (List<string>)e.Object;
    /// 
    ///			if (list.IsModified)
    /// 			{
    ///				// do some stuff
    ///			}
    /// 	}
    /// ]]>
    /// </code>
    /// </example>
    public class ObjectEventArgs : System.EventArgs
    {
        /// <summary>
        /// Only the reference is fixed; the object it points to can still be changed by any
        /// handler, and later handlers see those changes.
        /// </summary>
        private object _object;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectEventArgs"/> class.
        /// </summary>
        /// <param name="obj">Any type of managed object that raised the event or needs to be sent as a referecence
        /// throught the event.</param>
        public ObjectEventArgs(object obj) : base()
        {
            // Null is stored as given, so handlers must check before casting; a cast to the wrong
            // type throws InvalidCastException.
            this._object = obj;
        }

        /// <summary>
        /// Gets a reference to any managed object.
        /// </summary>
        public object Object
        {
            // No setter, so one handler cannot swap the object for the next subscriber.
            get
            {   
                return this._object;
            }
        }
    }
}
