/*
 * init.js: loaded first by every page. Tells the browser type and, on Internet Explorer, swaps the
 * page's stylesheet (#RGPStyle) for page<n>_<uid>_ie.css, whose rules style real .BF_RGP/.AF_RGP
 * child divs instead of ::before/::after.
 */
function getBrowserType() {
    var ua = window.navigator.userAgent;
    if (ua.indexOf('MSIE ') >= 0 || ua.indexOf('Trident/') >= 0) return 'MSIE';
    if (ua.indexOf('Edge/') >= 0) return 'Edge';
    if (ua.indexOf('Firefox/') >= 0) return 'Firefox';
    if (ua.indexOf('Chrome/') >= 0) return 'Chrome';
    if (ua.indexOf('Safari/') >= 0) return 'Safari';
    return 'Other';
}

function chgCss4IE(pageno, uid) {
    if (getBrowserType() !== 'MSIE' || _PREVIEW) return;
    var link = document.getElementById('RGPStyle');
    if (link) link.href = '../css/page' + pageno + '_' + uid + '_ie.css';
}
