/*
 * Wraps the selected gateway's product and serializes access to it with an AutoResetEvent used as
 * a lock. SetProduct builds the product for the gateway currently selected in the center manager
 * and stores it as the last product. The SendCommand overloads then send through that product one
 * call at a time. They must be called after SetProduct, because Product is null until then.
 */
namespace Selderex.Models.Gateways
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Talralor.UniversalRemoteControlLibrary.Ble;
    using Talralor.UniversalRemoteControlLibrary.Product;

    public class GatewayManager
    {
        private readonly IGatewayCenterManager manager;
        private readonly AppSettingsService appSettings;
        public IProduct Product { get; private set; }
        public ProductInfo ProductInfo { get; private set; }
        public ProductSupportedConfiguration SupportedConfiguration { get; private set; }
        /// <summary>
        /// Starts signaled so the first WaitOne passes, and every WaitOne is paired with a Set in a
        /// finally block. Unlike a lock statement, it is not tied to a thread, so it can be
        /// released after an await resumes on another one.
        /// </summary>
        private readonly AutoResetEvent locker = new AutoResetEvent(true);

        public GatewayManager(IGatewayCenterManager manager, AppSettingsService appSettings)
        {
            this.manager = manager;
            this.appSettings = appSettings;
        }

        public bool SetProduct(ProductInfo productInfo)
        {
            // Only the product type is used; the variant is always None.
            var productId = new ProductId(productInfo.Type, ProductVariant.None);
            try
            {
                this.locker.WaitOne();
                this.Product = ProductManager.CreateInstance(productId, this.manager.Selected);
                this.SupportedConfiguration = new ProductSupportedConfiguration(this.Product);
                this.ProductInfo = productInfo;
                this.appSettings.SetLastProduct(productInfo);
                return true;
            }
            finally
            {
                this.locker.Set();
            }
        }

        public async Task SendConfiguration(SettingsBase settings)
        {
            // Does not take the lock, so it can run alongside a command send.
            await this.Product.SendConfiguration(settings);
        }

        public async Task SendCommand(Command command, CancellationToken token, int zone = 0)
        {
            // The public short form always wraps the command in sequence recording.
            await SendCommand(command, token, zone, true);
        }

        public async Task SendCommand(Command command, CancellationToken token, int zone, ushort data)
        {
            try
            {
                this.locker.WaitOne();
                // A token that is already canceled ends the call before anything is sent. The
                // OperationCanceledException it throws is not a TaskCanceledException, so it
                // reaches the caller after the lock is released.
                token.ThrowIfCancellationRequested();
                await this.Product.SendCommand(command, zone, data).ConfigureAwait(false);
            }
            catch (TaskCanceledException)
            {
                //ignore
            }
            finally
            {
                this.locker.Set();
            }
        }
        private async Task SendCommand(Command command, CancellationToken token, int zone, bool sequenceStartStop)
        {
            try
            {
                this.locker.WaitOne();
                token.ThrowIfCancellationRequested();

                // The command is wrapped between start and stop of sequence recording; the stop
                // runs even when sending throws. No await resumes on the calling thread, which may
                // be blocked in WaitOne by the next call.
                if (sequenceStartStop)
                {
                    await this.Product.Gateway.StartSequenceRecording().ConfigureAwait(false);
                }
                try
                {
                    await this.Product.SendCommand(command, zone, false).ConfigureAwait(false);
                }
                finally
                {
                    if (sequenceStartStop)
                    {
                        await this.Product.Gateway.StopSequenceRecording().ConfigureAwait(false);
                    }
                }
            }
            catch (TaskCanceledException)
            {
                //ignore
            }
            finally
            {
                this.locker.Set();
            }
        }
    }
}
