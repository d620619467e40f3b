/*
 * RGPShapePicture.js: a picture (WebPage OutputJsRGPPicture). With usePictureTable the value at
 * readIndex picks picture <value> of folder.js pictureTable (the pictures in Table/images); the
 * part's own picture (imageNo) stands until a value comes.
 */
function RGPShapePicture(uid, cfg) {
    this.uid = uid;
    this.cfg = cfg;
    this.value = undefined;
    this.elm = document.getElementById('id' + uid);
}

RGPShapePicture.prototype.update = function (values) {
    var c = this.cfg;
    if (!this.elm || !c.usePictureTable) return;
    var v = rgpValue(values, c.readIndex);
    if (v === undefined || Number(v) === this.value) return;
    this.value = Number(v);
    var url = window.pictureTable ? pictureTable[this.value] : undefined;
    this.elm.setAttribute('picno', this.value);
    this.elm.style.backgroundImage = url ? 'url("' + url + '")' : 'none';
};
