/*
 * Keeps customer site images on the device in step with the server and tracks their downloads.
 * GetCustomerImages first marks displayed tour positions for customers that already have stored
 * images. When the network is up, it then asks the server for each customer's image list and
 * records that request. OnCustomerImagesFetched matches the answer by task id, deletes local
 * images the server no longer lists, and starts one tracked download per new or changed image.
 * OnCustomerImageDownloaded stores each finished image; once a tour's or customer's group has no
 * running downloads left, it reports failures, refreshes the current customer and clears the
 * group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DortaRia.Core.Utils;
using DortaRia.Core.Utils.Images;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Mobile.Ppcc.Core.CustomerImages;
using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;
using CustomerImage = Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract.CustomerImage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Common.MobileLogging;
using Dortaria.TextMessage;

namespace DortaRia.Core.Work
{
    /// <summary>
    /// Subscribes to two server events in its constructor; Dispose detaches them again.
    /// </summary>
    public class CustomerImageDownloader : IDisposable
    {
        private readonly IWorkContext _context;
        private readonly IImageThumbnailCreator _imageThumbnailHelper;
        /// <summary>
        /// Server image-list requests still waiting for their answer; OnCustomerImagesFetched finds
        /// an entry by TaskId and removes it once handled.
        /// </summary>
        private readonly List<GetCustomerImagesTask> _getCustomerImagesTasks;
        /// <summary>
        /// One entry per started image download. Entries stay after they finish until their whole
        /// tour or customer group is done, so the group checks can count failures; customers with
        /// any entry here are left out of new list requests.
        /// </summary>
        private readonly List<CustomerKeyDownloadTask> _customerDownloadList;
        /// <summary>
        /// Customer whose ImageManager shows the progress flag and is refreshed after a group
        /// finishes; it becomes null whenever progress is switched off with the default reset.
        /// </summary>
        private Customer _currentCustomer;
        /// <summary>
        /// Local images loaded by the latest GetCustomerImages call; the fetched handler and
        /// UpdateCustomerImages compare the server list against this snapshot.
        /// </summary>
        private List<CustomerImage> _customerImagesLocal;
        /// <summary>
        /// Tour positions on screen; may be null, in which case ShowCustomerImages marks nothing.
        /// </summary>
        public List<TourPosition> CurrentlyDisplayedTourPositions { get; set; }

        public CustomerImageDownloader(IWorkContext context)
        {
            _context = context;
            _imageThumbnailHelper = UI.Resolve<IImageThumbnailCreator>();
            _getCustomerImagesTasks = new List<GetCustomerImagesTask>();
            _customerDownloadList = new List<CustomerKeyDownloadTask>();
            // Both handlers stay attached until Dispose removes them.
            _context.DB.PPCCManage.GetEventHandle<EventCustomerImagesFetched>().Received += OnCustomerImagesFetched;
            _context.DB.PPCCManage.GetEventHandle<EventCustomerImageDownloaded>().Received += OnCustomerImageDownloaded;
        }

        public void SetCurrentCustomer(Customer customer)
        {
            _currentCustomer = customer; 

            if (_currentCustomer == null)
            {
                return;
            }

            // A running download for this exact id and position turns the progress flag back on,
            // e.g. when returning to a customer whose images are still coming in.
            if (_customerDownloadList.Any(x => x.CustomerKey.Id == _currentCustomer.ID && x.CustomerKey.Pos == _currentCustomer.POS && x.Status == FileTransferStatus.Running))
            {
                SetCustomerImageDownloadProgress(true);
            }
            else
            {
                // Passing false for the reset keeps the customer just set; the default would null
                // it right away.
                SetCustomerImageDownloadProgress(false, false);
            }
        }

        public void GetCustomerImages(List<CustomerKey> customerKeys, bool isPlannedOrder)
        {
            //Only check images for customers without image download
            var customerKeysWithoutImageDownload = customerKeys.Where(x => _customerDownloadList.All(y => y.CustomerKey != x)).ToList();

            //Display images that already exist
            _customerImagesLocal = _context.DB.CustomerImageDb.GetCustomerImages(customerKeys);                        
            // Builds one key per distinct id and position among the stored images, so a customer
            // with three images is marked once.
            var customersWithImages = _customerImagesLocal.Select(x => new { x.CustomerId, x.CustomerPos }).Distinct().Select(x => new CustomerKey() { Id = x.CustomerId, Pos = x.CustomerPos }).ToList();
            ShowCustomerImages(customersWithImages);           
            // Stored images are marked before this check, so they still appear offline; only the
            // server request is skipped.
            if (!UI.Resolve<IDeviceConnections>().IsNetworkAvailable())
            {
                Log.Trace("CustomerImageDownloader-No Internet");
                return;
            }

            //Download new customer images
            try
            {
                //Logging for GetCustomerImage                                
                Log.Trace("CustomerImageDownloader-Start GetCustomerImages");
                {
                    // The returned id is stored with the keys and the planned flag so the
                    // asynchronous answer in OnCustomerImagesFetched can be tied back to this
                    // request.
                    var getCustomerImageTaskId = _context.DB.PPCCManage.GetCustomerImages(customerKeysWithoutImageDownload);
                    _getCustomerImagesTasks.Add(new GetCustomerImagesTask()
                    {
                        CustomerKeys = customerKeysWithoutImageDownload,
                        TaskId = getCustomerImageTaskId,
                        IsPlannedOrder = isPlannedOrder
                    });
                    Log.Trace("Customers ID and POS for CustomerImageDownloader: " + string.Join(", ", customerKeysWithoutImageDownload.Select(x => $"({x.Id},{x.Pos})")));
                }
            }
            catch (Exception e)
            {
                Log.Trace("CustomerImageDownloader failed - " + e.Message);
            }
        }

        private void OnCustomerImagesFetched(object sender, PpccEventArgs<EventCustomerImagesFetched> e)
        {
            var imagesResult = e.PpccEvent;

            // A null event or a failed result ends here; the matching request entry then stays in
            // _getCustomerImagesTasks.
            if (imagesResult?.Success != true)
            {
                Log.Trace("CustomerImageDownloader - Error in result: " + imagesResult?.Error);
                return;
            }

            try
            {
                // Answers to requests this instance did not record, or has already handled, are
                // ignored.
                var getCustomerImageTask = _getCustomerImagesTasks.FirstOrDefault(x => x.TaskId == imagesResult.TaskId);
                if (getCustomerImageTask != null)
                {
                    // Get new customer images from server and delete old customer images where image date is different                                        
                    if (imagesResult.CustomerImages != null)
                    {
                        // Only customers with no local image yet are marked here; those with
                        // stored images were marked in GetCustomerImages.
                        var customersWithImages = imagesResult.CustomerImages.Where(y => !_customerImagesLocal.Any(z => y.CustomerId == z.CustomerId && y.CustomerPos == z.CustomerPos)).Select(x => new { x.CustomerId, x.CustomerPos }).Distinct().Select(x => new CustomerKey() { Id = x.CustomerId, Pos = x.CustomerPos }).ToList();
                        ShowCustomerImages(customersWithImages);
                        UpdateCustomerImages(imagesResult.CustomerImages, getCustomerImageTask.CustomerKeys, getCustomerImageTask.IsPlannedOrder);
                    }
                    // Removed after handling, also when the server sent no image list; an
                    // exception before this line leaves it in place.
                    _getCustomerImagesTasks.Remove(getCustomerImageTask);
                }
            }
            catch (Exception ex)
            {
                // Clears the progress flag and, with the default reset, drops the current
                // customer.
                SetCustomerImageDownloadProgress(false);
                Log.Trace("CustomerImageDownloader failed - " + ex.Message);
            }
        }

        private void ShowCustomerImages(List<CustomerKey> customersWithImages)
        {
            foreach (var customerWithImages in customersWithImages)
            {
                var tourPosition = CurrentlyDisplayedTourPositions?.FirstOrDefault(x => x.DataId == customerWithImages.Id && x.DataPos == customerWithImages.Pos);
                if (tourPosition != null)
                {
                    tourPosition.IsSiteImageEnabled = true;
                }
            }
        }
        
        private void UpdateCustomerImages(List<CustomerImage> customerImages, List<CustomerKey> customerKeys, bool isPlannedOrder)
        {
            Log.Trace("CustomerImageDownloader-Start UpdateCustomerImages");
            Log.Trace("CustomerImages Details for CustomerImageDownloader: " + string.Join(", ", customerImages.Select(x => $"({x.Id},{x.CustomerId},{x.CustomerPos},{x.ImageName},{x.ModifiedDateStr})")));

            // Every local image of a requested customer whose id is missing from the server list
            // is deleted. Customers that were not part of this request keep their images.
            var imagesToDelete = _customerImagesLocal.Where(image => customerKeys.Any(k => k.Id == image.CustomerId && k.Pos == image.CustomerPos) && customerImages.All(x => x.Id != image.Id)).ToList();
            if (imagesToDelete.Count > 0)
            {
                DeleteCustomerImages(imagesToDelete);
            }

            // An image is downloaded when no local image has both its id and modified date: local
            // id 5 dated A against server id 5 dated B is fetched again, server id 7 with no local
            // copy is fetched, and an unchanged id 5 dated A is skipped.
            var imagesToDownload = customerImages.Where(image => !_customerImagesLocal.Any(x => x.Id == image.Id && x.ModifiedDateStr == image.ModifiedDateStr)).ToList();
            if (imagesToDownload.Count > 0)
            {
                // Switched on once before the loop; it goes off again in
                // UpdateCustomerKeyImageDownloadStatus when the group finishes.
                SetCustomerImageDownloadProgress(true);
            }

            foreach (var imageToDownload in imagesToDownload)
            {
                var downloadTaskId = _context.DB.PPCCManage.DownloadCustomerImage(imageToDownload.Id, GetImageDirectory(imageToDownload), GetImageName(imageToDownload));
                // A zero task id gets no tracking entry, so that image never counts toward its
                // group's running or failed downloads.
                if (downloadTaskId != 0)
                {
                    // The tour id at start time groups planned-order downloads, while the customer
                    // key groups the others.
                    _customerDownloadList.Add(new CustomerKeyDownloadTask()
                    {
                        TourId = _context.TM.TourID,
                        CustomerKey = new CustomerKey() { Id = imageToDownload.CustomerId, Pos = imageToDownload.CustomerPos },
                        TaskId = downloadTaskId,
                        IsPlannedOrder = isPlannedOrder
                    });
                }
            }
        }

        private void DeleteCustomerImages(List<CustomerImage> imagesToDelete)
        {
            // Database rows are removed first; the file deletion below has its own try, so a file
            // error leaves the rows deleted.
            _context.DB.CustomerImageDb.DeleteCustomerImages(imagesToDelete.Select(x => x.Id).ToList());

            try
            {
                foreach (var imageToDelete in imagesToDelete)
                {
                    var imageDirectory = GetImageDirectory(imageToDelete);
                    // Appending the dot makes the prefix match only the base name: for name photo,
                    // photo.jpg matches but photo2.jpg does not.
                    var imageName = GetImageName(imageToDelete) + ".";
                    // Directory.GetFiles throws when the folder does not exist; the catch then
                    // logs it and the remaining images in the list are skipped.
                    var imageWithExtension = Directory.GetFiles(imageDirectory).Select(x => Path.GetFileName(x)).ToList().FirstOrDefault(x => x.StartsWith(imageName));
                    if (!string.IsNullOrEmpty(imageWithExtension))
                    {
                        var oldImagePath = Path.Combine(imageDirectory, imageWithExtension);
                        // The thumbnail path is derived from the image path, so both files are
                        // removed together.
                        var oldThumbnailPath = ImageThumbnail.GetThumbnailPath(oldImagePath);
                        File.Delete(oldImagePath);
                        File.Delete(oldThumbnailPath);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void OnCustomerImageDownloaded(object sender, PpccEventArgs<EventCustomerImageDownloaded> e)
        {
            // The thumbnail is created before the database insert; any other status stores nothing
            // but still updates tracking below.
            if (e.PpccEvent.Status == FileTransferStatus.Success)
            {
                _imageThumbnailHelper.CreateThumbnail(e.PpccEvent.ImagePath);
                _context.DB.CustomerImageDb.InsertOrUpdateCustomerImage(e.PpccEvent.Image);
            }

            var keyTask = _customerDownloadList.FirstOrDefault(x => x.TaskId == e.PpccEvent.TaskId);
            if (keyTask != null)
            {
                // Setting the status moves the entry out of Running, which the group checks below
                // rely on.
                keyTask.Status = e.PpccEvent.Status;
                UpdateCustomerKeyImageDownloadStatus(keyTask);
            }            
        }

        private void UpdateCustomerKeyImageDownloadStatus(CustomerKeyDownloadTask keyTask)
        {
            if (keyTask.IsPlannedOrder)
            {
                // While any planned download of the same tour is still running, nothing is
                // reported yet; the last one to finish does the reporting.
                var pendingDownloadForCurrentTour = _customerDownloadList.Where(x => x.TourId == keyTask.TourId && x.IsPlannedOrder && x.Status == FileTransferStatus.Running).ToList();
                if (pendingDownloadForCurrentTour.Count > 0)
                {
                    return;
                }
                else
                {
                    // This All runs over every tracked entry, so the all-failed text appears only
                    // when the list holds nothing but this tour's unsuccessful planned downloads;
                    // three failed planned entries alone give all-failed, one success among them
                    // gives some-failed.
                    if (_customerDownloadList.All(x => x.TourId == keyTask.TourId && x.IsPlannedOrder && x.Status != FileTransferStatus.Success))
                    {
                        ShowDownloadStatus(TextMsgNg.Tour_PlannedOrderAllImageDownloadFailed_Message, true);
                    }
                    else if(_customerDownloadList.Any(x => x.TourId == keyTask.TourId && x.IsPlannedOrder && x.Status != FileTransferStatus.Success))
                    {
                        ShowDownloadStatus(TextMsgNg.Tour_PlannedOrderSomeImageDownloadFailed_Message, true);
                    }

                    // Refresh runs before the progress call below, because that call nulls
                    // _currentCustomer.
                    _currentCustomer?.ImageManager.Refresh();
                    SetCustomerImageDownloadProgress(false);
                    // Clearing the tour's planned entries lets later list requests include these
                    // customers again.
                    _customerDownloadList.RemoveAll(x => x.TourId == keyTask.TourId && x.IsPlannedOrder);
                }
            }
            else
            {
                // Unplanned downloads are grouped by customer id and position instead of by tour.
                var pendingDownloadForCurrentCustomer = _customerDownloadList.Where(x => x.CustomerKey.Id == keyTask.CustomerKey.Id && x.CustomerKey.Pos == keyTask.CustomerKey.Pos && x.Status == FileTransferStatus.Running).ToList();
                if (pendingDownloadForCurrentCustomer.Count > 0)
                {
                    return;
                }
                else
                {
                    if (_customerDownloadList.Any(x => x.CustomerKey.Id == keyTask.CustomerKey.Id && x.CustomerKey.Pos == keyTask.CustomerKey.Pos && x.Status != FileTransferStatus.Success))
                    {
                        ShowDownloadStatus(TextMsgNg.OrderView_UnplannedOrderDownloadImagesFailed_Message, false);
                    }

                    _currentCustomer?.ImageManager.Refresh();
                    SetCustomerImageDownloadProgress(false);
                    _customerDownloadList.RemoveAll(x => x.CustomerKey.Id == keyTask.CustomerKey.Id && x.CustomerKey.Pos == keyTask.CustomerKey.Pos);
                }                
            }
        }

        /// <summary>
        /// running true sets the flag; running false clears it and, unless resetCurrentCustomer is
        /// false, also forgets the customer, so later calls do nothing until SetCurrentCustomer
        /// runs again. With no current customer the call does nothing.
        /// </summary>
        private void SetCustomerImageDownloadProgress(bool running, bool resetCurrentCustomer = true)
        {
            if (_currentCustomer != null)
            {
                _currentCustomer.ImageManager.IsDownloadingImages = running;
                if (!running & resetCurrentCustomer)
                {
                    _currentCustomer = null;
                }
            }
        }

        private void ShowDownloadStatus(string statusMessage, bool isPlannedOrder)
        {
            bool showStatusMessage = false;

            // The cast requires _context to be a WorkContext; the value read is a Type, checked
            // below for the view model interface that fits the download kind.
            var currentlyShownFragmentViewModelType = ((WorkContext)_context).CurrentlyShownFragmentViewModel;
            if (currentlyShownFragmentViewModelType != null)
            {
                // Planned-order messages show only while a tour view model is on screen, unplanned
                // ones only for an order view model; otherwise the message is dropped.
                showStatusMessage = currentlyShownFragmentViewModelType.GetInterfaces().Contains(isPlannedOrder ? typeof(ITourViewModel) : typeof(IOrderViewModel));
            }

            if (showStatusMessage)
            {
                _context.StatusBar.SetStatusText(statusMessage);
            }
        }

        private string GetImageDirectory(CustomerImage customerImage)
        {
            // For customer id 12 at position 3 this gives ImagePath/12-3, one folder per customer
            // key.
            return Path.Combine(FvApplication.ImagePath, $"{customerImage.CustomerId}-{customerImage.CustomerPos}");
        }

        private string GetImageName(CustomerImage customerImage)
        {
            // A name of " front " becomes "front"; a null or empty name with id 42 becomes "42".
            return !string.IsNullOrEmpty(customerImage.ImageName) ? customerImage.ImageName.Trim() : customerImage.Id.ToString();
        }

        public void Dispose()
        {
            // Without detaching, the event handles owned by PPCCManage keep a reference to this
            // instance and keep calling it.
            _context.DB.PPCCManage.GetEventHandle<EventCustomerImagesFetched>().Received -= OnCustomerImagesFetched;
            _context.DB.PPCCManage.GetEventHandle<EventCustomerImageDownloaded>().Received -= OnCustomerImageDownloaded;
            
        }
    }
}
