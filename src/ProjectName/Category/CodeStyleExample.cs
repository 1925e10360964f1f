/*
 * A MonoBehaviour that sets out member kinds in ordered regions: delegate type, event, fields,
 * constants, properties and Unity callbacks. Awake subscribes a handler to the event, and
 * OnDestroy removes it again.
 */
using UnityEngine;

namespace ProjectName.Category
{
    public class CodeStyleExample : MonoBehaviour
    {
        #region TYPES

        public delegate void ExampleDelegate(int value);

        #endregion

        #region EventHandlers

        /// <summary>
        /// The empty delegate means the event always has a handler and can be raised without a null
        /// check.
        /// </summary>
        public event ExampleDelegate onSomeAction = delegate { };

        #endregion

        #region FIELDS

        public int fieldA;
        protected int fieldB;
        private int _fieldA;

        public const int ConstField = 1;

        private static ExampleDelegate fs;
        #endregion

        #region PROPERTIES

        /// <summary>
        /// Readable from outside, but settable only inside this class.
        /// </summary>
        public int fieldC { get; private set; }

        /// <summary>
        /// Has no storage of its own; it reads and writes fieldA directly.
        /// </summary>
        public int smallPropField
        {
            get { return fieldA; }
            set { fieldA = value; }
        }

        /// <summary>
        /// Both accessors double the value. Setting 3 stores fieldA = 6, and reading it then
        /// returns 12.
        /// </summary>
        public int propFieldWithCalc
        {
            get
            {
                var result = fieldA * 2;
                return result;
            }
            set
            {
                var calculatedValue = value * 2;
                fieldA = calculatedValue;
            }
        }

        #endregion

        #region MONOBEHAVIOUR_METHODS

        private void Awake()
        {
            onSomeAction += CodeStyleExample_onSomeAction;
        }

        private void CodeStyleExample_onSomeAction(int value)
        {
            
        }

        private void Update()
        {
            
        }

        private void OnDestroy()
        {
            // Removes the handler added in Awake, pairing the subscription with the component's
            // lifetime.
            onSomeAction -= CodeStyleExample_onSomeAction;
        }

        #endregion
    }
}
