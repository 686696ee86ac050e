/*
 * Shared base for products: it holds the product identity, the gateway every send goes through,
 * the infrared protocol and the supported-command list. The constructor sets only the identity and
 * gateway, so a subclass must assign Protocol and CommandSupportedList itself. Until it does,
 * SupportedCommand returns null. Subclasses call SetProtocol so the gateway uses that protocol's
 * timing for the sends that follow.
 */
using System.Threading.Tasks;
using Talralor.UniversalRemoteControlLibrary.Ble;

namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public abstract class ProductBase
    {
        //ICommandSupport
        private SupportedList<Command> commandSupportedList;
        /// <summary>
        /// Subclasses fill this from their constructor, and SupportedCommand hands out this same
        /// reference.
        /// </summary>
        protected SupportedList<Command> CommandSupportedList { get { return commandSupportedList; } set { commandSupportedList = value; } }

        /// <summary>
        /// Internal, so products are only built from within this library.
        /// </summary>
        internal ProductBase(ProductId productId, IGateway gateway)
        {
            ProductId = productId;
            Gateway = gateway;
        }

        // IProduct
        public ProductId ProductId { get; private set; }
        public IGateway Gateway { get; set; }
        protected Protocol Protocol { get; set; }

        public SupportedList<Command> SupportedCommand()
        {
            return commandSupportedList;
        }

        public delegate Task ProductTask(IProduct product);

        /// <summary>
        /// Sets the gateway's infrared timing for each protocol before a send. DaliBroadcast,
        /// Calbetra and any other value change nothing, so the last timing stays in use.
        /// </summary>
        protected async Task SetProtocol(Protocol protocol, int irTransmitDelay)
        {
            switch (protocol)
            {
                case Protocol.IQ:
                    await Gateway.WriteRc3Configuration(irTransmitDelay, 19, 34, 50, 10, 1);
                    break;
                case Protocol.AX2:
                    await Gateway.WriteRc3Configuration(irTransmitDelay, 15, 35, 45, 14, 1);
                    break;
                case Protocol.LX:
                    await Gateway.WriteRc3Configuration(irTransmitDelay, 14, 37, 54, 12, 1);
                    break;
                case Protocol.DaliBroadcast:
                    break;
                case Protocol.Calbetra:
                    break;
            }

        }
    }
}
